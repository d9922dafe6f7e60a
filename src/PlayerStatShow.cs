/*
 * Singleton that writes the saved money and ruby totals into two labels whenever ShowResource is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class PlayerStatShow : Singleton<PlayerStatShow>
{

    public Text MoneyText;
    public Text RubyText;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void ShowResource()
    {
        MoneyText.text = "돈 : " + ManagerSaveLoad.Money + string.Empty;
        RubyText.text = "루비 : " + ManagerSaveLoad.Ruby + string.Empty;
    }



}
