/*
 * Caches its Text on Awake; SetTextNum writes the given string into it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DamageText : MonoBehaviour
{
    Text DamageT;
    private void Awake()
    {
        DamageT = GetComponent<Text>();
    }

    public void SetTextNum(string num)
    {
        DamageT.text = num + string.Empty;
    }
}
