/*
 * Spends money to raise the damage upgrade level up to MaxLevel, saves, and refreshes the level,
 * the current and next damage rate, and the next cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpBoneDamage : MonoBehaviour
{
    public int MaxLevel;
    public Text LevelText;
    public Text InfoText;
    public Text MoneyText;

    private void OnEnable()
    {
        ButtonUIReset();
    }

    public void ButtonUpgradeLevelBoneDamgae()
    {
        // Both the cost and the cap are checked at the current level. Example: at level 3 the
        // charge is GetBoneUpgradeMoney(3), and a level equal to MaxLevel is refused.
        if( ManagerSaveLoad.Money >= Singleton<CalculatorSCD>.Instance.GetBoneUpgradeMoney( ManagerSaveLoad.PowerLevelDamage) 
            && ManagerSaveLoad.PowerLevelDamage < MaxLevel )
        {
            ManagerSaveLoad.Money -= Singleton<CalculatorSCD>.Instance.GetBoneUpgradeMoney( ManagerSaveLoad.PowerLevelDamage);
            ManagerSaveLoad.PowerLevelDamage += 1;
            // Saves at once, so the deducted money and the new level are stored together.
            Singleton<ManagerSaveLoad>.Instance.SaveData();
            ButtonUIReset();
        }
        else
        {
            Debug.Log(" 꺼져 거지야 ");
        }

    }
    public void ButtonUIReset()
    {
        LevelText.text = ManagerSaveLoad.PowerLevelDamage + "";
        InfoText.text = "데미지 증가률 현재 : " + Singleton<CalculatorSCD>.Instance.GetDamagUpPersent(ManagerSaveLoad.PowerLevelDamage)
            + "    데미지 증가률 업시 : "+ Singleton<CalculatorSCD>.Instance.GetDamagUpPersent(ManagerSaveLoad.PowerLevelDamage + 1);
        // Shows the cost of the next upgrade, so after an upgrade to level 4 it shows
        // GetBoneUpgradeMoney(4).
        MoneyText.text = Singleton<CalculatorSCD>.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelDamage) + "";
    }
}
