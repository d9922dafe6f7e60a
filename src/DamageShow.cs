/*
 * Spawns a short-lived damage label under ShowTr from a normal or critical prefab and passes the
 * formatted number to its DamageText.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 일반 공격 표현하는 클래스
/// </summary>
public class DamageShow : Singleton<DamageShow>
{    
    [SerializeField] private Transform ShowTr;
    [SerializeField] private GameObject DamagePreFab;
    [SerializeField] private GameObject CriDamagePreFab;

    /// <summary>
    /// 일반 공격 표현하는 함수
    /// </summary>
    public void ShowDamage(float num)
    {
        string temp;

        // Zero or negative damage shows Miss instead of a number.
        if (num <= 0)
        {
            temp = "Miss";
        }
        else
        {
            temp = CalculatorSCD.Instance.GetThousandCommaText(
                CalculatorSCD.Instance.GetRound(num)) + string.Empty;
        }


        GameObject damageT = Instantiate(DamagePreFab, ShowTr.position, ShowTr.rotation);
        damageT.transform.SetParent(ShowTr);
        damageT.GetComponent<DamageText>().SetTextNum(temp);
        // The label is destroyed 0.6 seconds after it appears.
        Destroy(damageT, 0.6f);
    }

    public void ShowCriDamage(double num)
    {
        string temp;
        // Critical damage has no Miss branch and formats the double value directly with the battle
        // formatter.
        temp = CalculatorSCD.Instance.GetThousandCommaTextInBattle(num);

        GameObject damageT = Instantiate(CriDamagePreFab, ShowTr.position, ShowTr.rotation);
        damageT.transform.SetParent(ShowTr);
        damageT.GetComponent<DamageText>().SetTextNum(temp);
        Destroy(damageT, 0.6f);
    }
}
