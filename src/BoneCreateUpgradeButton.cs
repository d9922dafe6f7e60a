/*
 * One row of the bone-creation upgrade list. Init copies the asset's fields, reads the live level
 * from ManagerSaveLoad.PowerLevelCreateBone at upgradeNum, and builds a description of the current
 * and next value from CalculatorSCD, plus the price and the level label. Buy checks the currency
 * and the cap, spends rubies or money, raises the level and saves, then calls Init again so the
 * row advances. Every Buy ends with a full UI refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class BoneCreateUpgradeButton : MonoBehaviour
{
    /// <summary>
    /// Kept so Buy can run Init again after a purchase.
    /// </summary>
    private BoneCreateUpgrade setbone;
    /// <summary>
    /// Index into PowerLevelCreateBone; it also selects which description formula Init uses.
    /// </summary>
    private int createNum;
    /// <summary>
    /// Snapshot taken in Init and used only for the label; Buy reads the live array instead.
    /// </summary>
    private int currentLevel;
    private int maxLevel;
    private Sprite mainSp;
    private string title;
    private string des;
    private bool UseRuby;
    /// <summary>
    /// Set by Init from CalculatorSCD; compared as a float but truncated to int when spent.
    /// </summary>
    private float price;
    private int priceBouse;
    [SerializeField]
    private Image mainImage;
    [SerializeField]
    private Text TitleText;
    [SerializeField]
    private Text DesText;
    [SerializeField]
    private Text PriceText;
    [SerializeField]
    private Image PriceIconImage;
    [SerializeField]
    private Text LevelText;
   
    
    /// <summary>
    /// The ruby and money branches mirror each other; only the ruby branch also adds to rubyYouUse.
    /// </summary>
    public void Buy()
    {
        if (UseRuby)
        {
            // A purchase needs both enough currency and a level still below the cap.
            if (ManagerSaveLoad.Ruby >= price && ManagerSaveLoad.PowerLevelCreateBone[createNum] < maxLevel)
            {
                Singleton<ManagerEffectSound>.Instance.PlayGoodSound();
                // The cast drops any fractional part of price from the amount deducted.
                ManagerSaveLoad.Ruby -= (int)price;
                ManagerSaveLoad.rubyYouUse += price;
                ManagerSaveLoad.PowerLevelCreateBone[createNum]++;
                Singleton<ManagerSaveLoad>.Instance.SaveData();
                Singleton<MsgBox>.Instance.OpenGzObj();
                // Reads the new level so the description, price and level label move one step
                // forward.
                Init(setbone);
            }
            else if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                Singleton<ManagerEffectSound>.Instance.PlayFailSound();
                Singleton<MsgBox>.Instance.MsgShow(MsgBox.Instance.MaxLevel);

            }
            else
            {
                Singleton<ManagerEffectSound>.Instance.PlayFailSound();
                Singleton<MsgBox>.Instance.MsgShow(MsgBox.Instance.NeedMoney);
            }
        }
        else
        {
            if (ManagerSaveLoad.Money >= price && ManagerSaveLoad.PowerLevelCreateBone[createNum] < maxLevel)
            {
                Singleton<ManagerEffectSound>.Instance.PlayGoodSound();
                ManagerSaveLoad.Money -= (int)price;
                ManagerSaveLoad.PowerLevelCreateBone[createNum]++;
                Singleton<ManagerSaveLoad>.Instance.SaveData();
                Singleton<MsgBox>.Instance.OpenGzObj();
                Init(setbone);
            }
            else if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                Singleton<ManagerEffectSound>.Instance.PlayFailSound();
                Singleton<MsgBox>.Instance.MsgShow(MsgBox.Instance.MaxLevel);

            }
            else
            {
                Singleton<ManagerEffectSound>.Instance.PlayFailSound();
                Singleton<MsgBox>.Instance.MsgShow(MsgBox.Instance.NeedMoney);
            }
        }
        // Runs after success and failure alike.
        Singleton<UIShow>.Instance.AllUIReset(true);
    }
    /// <summary>
    /// Must run before Buy, because Buy depends on setbone, createNum, price and UseRuby being set
    /// here.
    /// </summary>
    public void Init(BoneCreateUpgrade _bone)
    {
        setbone = _bone;
        createNum = setbone.upgradeNum;
        priceBouse = setbone.PriceBouse;
        currentLevel = ManagerSaveLoad.PowerLevelCreateBone[createNum];
        maxLevel = setbone.maxLevel;
        mainSp = setbone.upgradeImage;
        title = setbone.title;
        des = setbone.des;
        UseRuby = setbone.PayRuby;
        
        mainImage.sprite = mainSp;
        
        TitleText.text = title;
        // Each createNum picks a CalculatorSCD formula and shows "current -> next"; at the cap the
        // text is replaced with the current value only. Example: level 2 shows value(2) ->
        // value(3).
        if(createNum ==0)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[createNum])
                + " ->  "+Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1)+string.Empty;
            // Slot 0 refreshes the BoneCountLoby count, while slots 2 to 9 refresh
            // SummonButtonLoby instead.
            Singleton<BoneCountLoby>.Instance.CountBoneNum(false);
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNum(ManagerSaveLoad.PowerLevelCreateBone[createNum]);
            }
        }
        else if (createNum == 1)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum])
                + "  ->  "+Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1);
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.GetBoneCreateLevelTimeCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum]);
            }
        }
        else if (createNum == 2)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum]) 
                + "  ->  "+Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1);
            Singleton<SummonButtonLoby>.Instance.UIReset();
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n " + Singleton<CalculatorSCD>.Instance.GetBoneCreateMaxNumCreate(ManagerSaveLoad.PowerLevelCreateBone[createNum]);
            }
        }
        else if(createNum >= 3 && createNum < 7)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.GetPersentBoneLevelUp(ManagerSaveLoad.PowerLevelCreateBone[createNum])*100.0f 
                + "%  ->  "+Singleton<CalculatorSCD>.Instance.GetPersentBoneLevelUp(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1)*100.0f+"%";
            Singleton<SummonButtonLoby>.Instance.UIReset();
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.GetPersentBoneLevelUp(ManagerSaveLoad.PowerLevelCreateBone[createNum])*100.0f + "%";
            }

        }
        else if (createNum == 7)
        {
            // The 초 suffix marks the value as seconds.
            DesText.text = des + " :\n "+Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[createNum]) 
                + "초  ->  "+Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1)+"초";
            Singleton<SummonButtonLoby>.Instance.UIReset();
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.GetAutoGeneratorTime(ManagerSaveLoad.PowerLevelCreateBone[createNum]) + "초";
            }
        }
        else if (createNum == 8)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.GetAutoCombineTime(ManagerSaveLoad.PowerLevelCreateBone[createNum])
                + "초  ->  "+Singleton<CalculatorSCD>.Instance.GetAutoCombineTime(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1)+"초";
            Singleton<SummonButtonLoby>.Instance.UIReset();
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.GetAutoCombineTime(ManagerSaveLoad.PowerLevelCreateBone[createNum])+"초";
            }
        }
        else if (createNum == 9)
        {
            DesText.text = des + " :\n "+ Singleton<CalculatorSCD>.Instance.FreeBone(ManagerSaveLoad.PowerLevelCreateBone[createNum])
                + "%  ->  "+Singleton<CalculatorSCD>.Instance.FreeBone(ManagerSaveLoad.PowerLevelCreateBone[createNum]+1)+"%";
            Singleton<SummonButtonLoby>.Instance.UIReset();
            if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
            {
                DesText.text = des + " :\n" + Singleton<CalculatorSCD>.Instance.FreeBone(ManagerSaveLoad.PowerLevelCreateBone[createNum]) + "%";
            }
        }
        // Index 1 of MoneyOrRuby is used for ruby-priced rows and index 0 for money-priced ones;
        // only the ruby formula takes priceBouse.
        if (UseRuby)
        {
            PriceIconImage.sprite = Singleton<ListBoneLoby>.Instance.MoneyOrRuby[1];
            price = Singleton<CalculatorSCD>.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelCreateBone[createNum], priceBouse);
        }
        else
        {
            PriceIconImage.sprite = Singleton<ListBoneLoby>.Instance.MoneyOrRuby[0];
            price = Singleton<CalculatorSCD>.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelCreateBone[createNum]);
        }
        PriceText.text = Singleton<CalculatorSCD>.Instance.GetThousandCommaText(price) + string.Empty;
        // At the cap the price label shows completion text, though price still holds the computed
        // value.
        if (ManagerSaveLoad.PowerLevelCreateBone[createNum] == maxLevel)
        {
            PriceText.text = "업글 완료";  
        }
        // Shows the level that was read at the start of Init.
        LevelText.text = "+" + currentLevel + string.Empty;
    }
    public void UpgradeButtonDes()
    {
        Destroy(gameObject);
    }
}
