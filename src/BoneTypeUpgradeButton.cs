/*
 * Drives one upgrade row for a single bone type. SetBone stores the BoneStat and reads that type's
 * saved level from ManagerSaveLoad.TypeLevelBone. It then fills the texts with current-to-next
 * damage, attack count, displayed level and upgrade cost, or with the maxed state at level 99 or
 * above. ButtonUpgradeTypeLevel checks the player's money and the cap, charges GetMoney, raises
 * the level, refreshes the shared UI and calls SetBone again so the row redraws from the new
 * level. All cost, damage and attack numbers come from the CalculatorSCD singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BoneTypeUpgradeButton : MonoBehaviour
{
    private BoneStat bone;
    /// <summary>
    /// Index into ManagerSaveLoad.TypeLevelBone; it is copied from bone.BoneNum in SetBone and
    /// Init, so it stays 0 until one of them runs.
    /// </summary>
    private int BoneTypeNum = 0;
    [SerializeField] private Text BoneLevelText;
    [SerializeField] private Text BoneNameText;
    [SerializeField] private Text BoneTypeNumText;
    [SerializeField] private Text AttackNumText;
    [SerializeField] private Text BoneUpgradeMoneyText;
    [SerializeField] Image BoneImage;
    private void Start()
    {


        // Clamps the saved level for this type to the 99 cap before Init redraws the row.
        if (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] >= 99)
        {
            ManagerSaveLoad.TypeLevelBone[BoneTypeNum] = 99;

        }



        Init();
        
    }


    /// <summary>
    /// Re-applies name and sprite from bone, which only SetBone assigns, so SetBone must have been
    /// called first.
    /// </summary>
    public void Init()
    {
        BoneTypeNum = bone.BoneNum;
        BoneNameText.text = bone.name;

        BoneImage.sprite = bone.BoneSprite;
        
    }

    public void SetBone(BoneStat boneStat)
    {
        bone = boneStat;
        BoneTypeNum = bone.BoneNum;
        BoneNameText.text = bone.name;


        // Damage preview is base damage for type BoneTypeNum + 1 times (1 + level), shown as
        // current then next; with base 10 and level 2 it reads 30->40.
        BoneTypeNumText.text = "검 공격력 :" + Singleton<CalculatorSCD>.Instance.GetThousandCommaText
                            (Singleton<CalculatorSCD>.Instance.GetDamageNum(BoneTypeNum + 1) * (1 + ManagerSaveLoad.TypeLevelBone[BoneTypeNum]))
                            + "->"
                            + Singleton<CalculatorSCD>.Instance.GetThousandCommaText
                            (Singleton<CalculatorSCD>.Instance.GetDamageNum(BoneTypeNum + 1) * (1 + ManagerSaveLoad.TypeLevelBone[BoneTypeNum] + 1));


        AttackNumText.text = "공격횟수 " + Singleton<CalculatorSCD>.Instance.GetMaxAttackNum(ManagerSaveLoad.TypeLevelBone[BoneTypeNum])
                             + "->"
                             + Singleton<CalculatorSCD>.Instance.GetMaxAttackNum(ManagerSaveLoad.TypeLevelBone[BoneTypeNum] + 1);

        // The shown level is the stored level plus one, so a stored 0 is displayed as +1.
        BoneLevelText.text = "+" + (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] + 1);

        BoneUpgradeMoneyText.text = string.Empty + Singleton<CalculatorSCD>.Instance.GetThousandCommaText(GetMoney()) + string.Empty;


        // At the cap the preview texts are overwritten with single current values and the cost
        // label is replaced by the finished message.
        if (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] >= 99)
        {
            BoneUpgradeMoneyText.text = "업글 완료";

            BoneTypeNumText.text = "검 공격력 :" + Singleton<CalculatorSCD>.Instance.GetThousandCommaText
                            (Singleton<CalculatorSCD>.Instance.GetDamageNum(BoneTypeNum + 1) * (1 + ManagerSaveLoad.TypeLevelBone[BoneTypeNum]));


            AttackNumText.text = "공격횟수 " + Singleton<CalculatorSCD>.Instance.GetMaxAttackNum(ManagerSaveLoad.TypeLevelBone[BoneTypeNum]);


        }

    }


    /// <summary>
    /// Cost grows linearly with level: type base cost times (level + 1), so base 100 at stored
    /// level 4 costs 500; the same value is used both to check and to charge.
    /// </summary>
    public int GetMoney()
    {

        return Singleton<CalculatorSCD>.Instance.GetTypeMoney(BoneTypeNum) * (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] + 1);
    }
    
    public void ButtonUpgradeTypeLevel()
    {
        // Success needs enough money and a level below 99; if both fail, the money shortfall is
        // reported rather than the cap.
        if (ManagerSaveLoad.Money >= GetMoney() && (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] < 99))
        {

            Singleton<ManagerEffectSound>.Instance.PlayGoodSound();

            // GetMoney is read before the increment, so the price charged is the current level's;
            // SetBone afterwards shows the next level's price.
            ManagerSaveLoad.Money -= GetMoney();
            ManagerSaveLoad.TypeLevelBone[BoneTypeNum]++;
            
            Singleton<UIShow>.Instance.AllUIReset(true);
            Singleton<MsgBox>.Instance.OpenGzObj();
            SetBone(bone);
        }
        else if (ManagerSaveLoad.Money < GetMoney())
        {
            Singleton<ManagerEffectSound>.Instance.PlayFailSound();
            Singleton<MsgBox>.Instance.MsgShow(Singleton<MsgBox>.Instance.NeedMoney); 
            Debug.Log("you need money");
        }
        else if (ManagerSaveLoad.TypeLevelBone[BoneTypeNum] >= 99)
        {
            Singleton<ManagerEffectSound>.Instance.PlayFailSound();
            Singleton<MsgBox>.Instance.MsgShow("최고레벨입니다");
        }


    }

    public void UpgradeTypeDes()
    {
        Destroy(this.gameObject);
  
    }
}
