/*
 * Spends ruby to raise a separate damage upgrade level with no cap, then saves and refreshes the
 * level, the current and next damage rate, and the next ruby cost.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUpBoneDamageRuby : MonoBehaviour
{
    public Text LevelText;
    public Text InfoText;
    public Text RubyText;

    private void OnEnable()
    {
        ButtonUIReset();
    }

    public void ButtonUpgradeLevelBoneDamgaeRuby()
    {
        // Only the ruby balance limits the upgrade; there is no maximum level check here.
        if (ManagerSaveLoad.Ruby >= Singleton<CalculatorSCD>.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelDamageRuby))
        {
            ManagerSaveLoad.Ruby -= Singleton<CalculatorSCD>.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelDamageRuby);
            // Saves right after the change, then refreshes the text from the new level. Example:
            // from level 2 the charge is GetUpgradeRuby(2), and the next cost shown is
            // GetUpgradeRuby(3).
            ManagerSaveLoad.PowerLevelDamageRuby += 1;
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
        LevelText.text = ManagerSaveLoad.PowerLevelDamageRuby + "";
        InfoText.text = "데미지 증가률 현재 : " + Singleton<CalculatorSCD>.Instance.GetDamagUpPersentRuby(ManagerSaveLoad.PowerLevelDamageRuby)
            + "    데미지 증가률 업시 : " + Singleton<CalculatorSCD>.Instance.GetDamagUpPersentRuby(ManagerSaveLoad.PowerLevelDamageRuby + 1);
        RubyText.text = Singleton<CalculatorSCD>.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelDamageRuby) + "";
    }
}
