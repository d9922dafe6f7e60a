/*
 * Runs one upgrade panel for a single stat. SetEnum copies a config's stat kind, cost bonus, level
 * cap, currency flag, name and image into fields. BoneInit then reads the stat's saved level from
 * ManagerSaveLoad and asks CalculatorSCD for the next level's price, and ButtonUIReset writes the
 * level, the before-and-after effect and the price into the labels. The upgrade button re-reads
 * that state, checks balance and cap, then either buys, saves and refreshes, or shows a failure
 * message. PayPrice and GetLevel are caches shared by every method, so BoneInit must run before
 * any check, purchase or label refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class LevelUpBoneUpgrade : MonoBehaviour
{
    /// <summary>
    /// Config this panel was built from; it is read only inside SetEnum, which copies its values
    /// into the fields below.
    /// </summary>
    private BoneTypeObj boneTypeObj;

    /// <summary>
    /// Chooses which saved level this panel reads, prices, raises and describes; every switch in
    /// the class keys on it.
    /// </summary>
    public LevelUpBone BonePower;

    /// <summary>
    /// The serialized value is overwritten by SetEnum; a purchase is refused once GetLevel is no
    /// longer below it.
    /// </summary>
    [SerializeField]
    private int MaxLevel;

    [SerializeField]
    Text MainNameText;

    [SerializeField]
    Image upgradeImage;

    [SerializeField]
    Text LevelText;

    [SerializeField]
    Text InfoText;

    [SerializeField]
    Text PriceText;

    [SerializeField]
    Image DiaOrGold;

    /// <summary>
    /// Cost of the next level as last computed by BoneInit; ruby purchases subtract it through an
    /// int cast, gold purchases subtract it as is.
    /// </summary>
    private double PayPrice;

    /// <summary>
    /// Result of the last CanBuy call; it is overwritten on every check and read only by the
    /// upgrade button.
    /// </summary>
    private bool CanBuyBool;

    /// <summary>
    /// Saved level of the selected stat, cached by BoneInit; compared with MaxLevel for both the
    /// purchase check and the max-level display.
    /// </summary>
    private int GetLevel;

    /// <summary>
    /// Picks which balance CanBuy compares against PayPrice. BonePower, not this flag, picks which
    /// balance BoneResult deducts from.
    /// </summary>
    private bool BuyRuby;

    /// <summary>
    /// Passed only to the ruby price formula; the gold price formula never receives it.
    /// </summary>
    private int priceBouse;

    /// <summary>
    /// Re-enabling the panel refreshes price, level and labels from saved data. If the panel is
    /// enabled before SetEnum, this runs with the serialized BonePower and MaxLevel and a zero
    /// priceBouse.
    /// </summary>
    private void OnEnable()
    {
        BoneInit();
        ButtonUIReset();
    }
    /// <summary>
    /// Binds the panel to a config and refreshes it immediately, so the labels never keep the
    /// values of a previous binding.
    /// </summary>
    public void SetEnum(BoneTypeObj _boneType)
    {
        boneTypeObj = _boneType;
        MainNameText.text = _boneType.NameOfTraining + string.Empty;

        BonePower = boneTypeObj.levelUpBone;
        upgradeImage.sprite = boneTypeObj.upgradeImage;
       
        BuyRuby = boneTypeObj.PayRuby;
        priceBouse = boneTypeObj.priceBouse;
        MaxLevel =boneTypeObj.MaxLevel;

        // ListBoneLoby's MoneyOrRuby must hold at least two sprites: index 1 is shown for
        // ruby-priced upgrades and index 0 for gold-priced ones.
        if(BuyRuby)
        {
            DiaOrGold.sprite = ListBoneLoby.Instance.MoneyOrRuby[1];
        }
        else
        {
            DiaOrGold.sprite = ListBoneLoby.Instance.MoneyOrRuby[0];
        }
        BoneInit();
        ButtonUIReset();

    }

    /// <summary>
    /// Recomputes PayPrice and GetLevel from the current saved level. Gold stats use the money
    /// formula with the level alone; ruby stats, including both auto-attack stats, use the ruby
    /// formula with the level plus priceBouse. The price is always computed for the saved level, so
    /// it is the cost of reaching the next level.
    /// </summary>
    public void BoneInit()
    {
        switch (BonePower)
        {
            case LevelUpBone.BonePowerGold:
                PayPrice = CalculatorSCD.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelDamage);
                GetLevel = ManagerSaveLoad.PowerLevelDamage;
                break;
            case LevelUpBone.BonePowerRuby:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelDamageRuby, priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelDamageRuby;
                break;
            case LevelUpBone.BonePowerCriPersentGold:
                PayPrice = CalculatorSCD.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelCriPersent);
                GetLevel = ManagerSaveLoad.PowerLevelCriPersent;
                break;
            case LevelUpBone.BonePowerCriPersentRuby:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelCriPersentRuby,priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelCriPersentRuby;
                break;
            case LevelUpBone.BonePowerCriDamageGold:
                PayPrice = CalculatorSCD.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelCriDamage);
                GetLevel = ManagerSaveLoad.PowerLevelCriDamage;
                break;
            case LevelUpBone.BonePowerCriDamageRuby:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelCriDamageRuby,priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelCriDamageRuby;
                break;
            case LevelUpBone.BonePowerGetMoneyGold:
                PayPrice = CalculatorSCD.Instance.GetBoneUpgradeMoney(ManagerSaveLoad.PowerLevelGetMoney);
                GetLevel = ManagerSaveLoad.PowerLevelGetMoney;
                break;
            case LevelUpBone.BonePowerGetMoneyRuby:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelGetMoneyRuby,priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelGetMoneyRuby;
                break;
            case LevelUpBone.AutoPower:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelAutoAttack,priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelAutoAttack;
                break;
            case LevelUpBone.AutoPlusPower:
                PayPrice = CalculatorSCD.Instance.GetUpgradeRuby(ManagerSaveLoad.PowerLevelAutoAttackBouse,priceBouse);
                GetLevel = ManagerSaveLoad.PowerLevelAutoAttackBouse;
                break;
            // An unlisted BonePower leaves PayPrice and GetLevel as they were, so later checks and
            // labels reuse the previous values.
            default:
                break;
        }
    }
    /// <summary>
    /// Applies a purchase: it subtracts PayPrice from money or ruby and adds one to the stat's
    /// saved level. It checks neither balance nor cap, so callers must run BoneInit and CanBuy
    /// first. An unlisted BonePower changes nothing.
    /// </summary>
    public void BoneResult()
    {
        switch (BonePower)
        {
            case LevelUpBone.BonePowerGold:
                ManagerSaveLoad.Money -= PayPrice;
                ManagerSaveLoad.PowerLevelDamage += 1;
                break;
            case LevelUpBone.BonePowerRuby:
                // The int cast truncates toward zero, so a price of 12.9 removes 12 ruby, while
                // rubyYouUse, the running total of ruby spent, grows by the uncast value.
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelDamageRuby += 1;
                break;
            case LevelUpBone.BonePowerCriPersentGold:
                ManagerSaveLoad.Money -= PayPrice;
                ManagerSaveLoad.PowerLevelCriPersent += 1;
                break;
            case LevelUpBone.BonePowerCriPersentRuby:
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelCriPersentRuby += 1;
                break;
            case LevelUpBone.BonePowerCriDamageGold:
                ManagerSaveLoad.Money -= PayPrice;
                ManagerSaveLoad.PowerLevelCriDamage += 1;
                break;
            case LevelUpBone.BonePowerCriDamageRuby:
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelCriDamageRuby += 1;
                break;
            case LevelUpBone.BonePowerGetMoneyGold:
                ManagerSaveLoad.Money -= PayPrice;
                ManagerSaveLoad.PowerLevelGetMoney += 1;
                break;
            case LevelUpBone.BonePowerGetMoneyRuby:
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelGetMoneyRuby += 1;
                break;
            case LevelUpBone.AutoPower:
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelAutoAttack += 1;
                break;
            case LevelUpBone.AutoPlusPower:
                ManagerSaveLoad.Ruby -= (int)PayPrice;
                ManagerSaveLoad.rubyYouUse += (float)PayPrice;
                ManagerSaveLoad.PowerLevelAutoAttackBouse += 1;
                break;
        }
    }

    /// <summary>
    /// Both conditions are needed: with Money 500, PayPrice 300 and GetLevel 9 under MaxLevel 10
    /// the result is true, but at GetLevel 10 it is false whatever the balance.
    /// </summary>
    public void CheckByGold()
    {
        if (ManagerSaveLoad.Money >= PayPrice && GetLevel < MaxLevel)
        {
            CanBuyBool = true;
        }
        else
        {
            CanBuyBool = false;
        }
    }

    /// <summary>
    /// Same rule as CheckByGold, applied to the ruby balance instead of money.
    /// </summary>
    public void CheckByRuby()
    {
        if (ManagerSaveLoad.Ruby >= PayPrice && GetLevel < MaxLevel)
        {
            Debug.Log("현재 루비 " + ManagerSaveLoad.Ruby);
            CanBuyBool = true;
        }
        else
        {
            CanBuyBool = false;
        }
    }
    /// <summary>
    /// Sets CanBuyBool by delegating to the gold or ruby check according to BuyRuby.
    /// </summary>
    public void CanBuy()
    {
        if(BuyRuby)
        {
            CheckByRuby();
        }
        else
        {
            CheckByGold();
        }
        
    }
    /// <summary>
    /// Upgrade button handler. It refreshes, checks, then either buys, saves and redraws, or plays
    /// a fail sound and shows a message.
    /// </summary>
    public void ButtonUpgradeLevelBone()
    {
        // Re-reads level and price so the check uses the current saved state, not values cached at
        // the last refresh.
        BoneInit();
        CanBuy();
        if (CanBuyBool)
        {
            ManagerEffectSound.Instance.PlayGoodSound();

            // BoneResult spends the PayPrice computed just above. BoneInit must run again
            // afterwards so the redraw shows the new level and the following level's price, not
            // the one just paid.
            BoneResult();
            ManagerSaveLoad.Instance.SaveData();
            BoneInit();
            ButtonUIReset();
            MsgBox.Instance.OpenGzObj();
        }
        else
        {
            // Only an exact match with MaxLevel shows the max-level message; every other refusal
            // shows the not-enough-currency message.
            if(GetLevel==MaxLevel)
            {
                ManagerEffectSound.Instance.PlayFailSound();
                MsgBox.Instance.MsgShow(MsgBox.Instance.MaxLevel);
            }
            else
            {
                ManagerEffectSound.Instance.PlayFailSound();
                MsgBox.Instance.MsgShow(MsgBox.Instance.NeedMoney);
                Debug.Log("지불 해야 할 금액 " + PayPrice);
                Debug.Log("현재 골드  " + ManagerSaveLoad.Money);
                Debug.Log("현재 루비   " + ManagerSaveLoad.Ruby);
                Debug.Log(" 꺼져 거지야 ");
            }
            
        }
        // Runs on both paths, so the shared UI refreshes after a purchase and after a refusal.
        UIShow.Instance.AllUIReset(true);
    }

    /// <summary>
    /// Writes the labels from the cached GetLevel and PayPrice, so BoneInit must run first. Each
    /// case shows the effect at the current level and at the next level, plus the price with
    /// thousands separators.
    /// </summary>
    public void ButtonUIReset()
    {
        switch (BonePower)
        {
            case LevelUpBone.BonePowerGold:
                LevelText.text = "+"+GetLevel + string.Empty;
                // Ratios are multiplied by 100 and formatted with one decimal, so 0.125 is shown
                // as 12.5%.
                InfoText.text = "데미지 증가률 \n" + (CalculatorSCD.Instance.GetDamagUpPersent(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetDamagUpPersent(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                // At the cap, the text is rewritten to show only the current effect, and the price
                // is replaced by a completion label.
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "데미지 증가률 \n" + (CalculatorSCD.Instance.GetDamagUpPersent(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerRuby:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "데미지 증가률 : \n" + (CalculatorSCD.Instance.GetDamagUpPersentRuby(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetDamagUpPersentRuby(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "데미지 증가률 : \n" + (CalculatorSCD.Instance.GetDamagUpPersentRuby(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerCriPersentGold:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "크리티컬 확률 : \n" + (CalculatorSCD.Instance.GetCriPersentGold(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetCriPersentGold(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "크리티컬 확률 : \n" + (CalculatorSCD.Instance.GetCriPersentGold(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerCriPersentRuby:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "크리티컬 확률 : \n" + (CalculatorSCD.Instance.GetCriPersentRuby(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetCriPersentRuby(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "크리티컬 확률 : \n" + (CalculatorSCD.Instance.GetCriPersentRuby(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerCriDamageGold:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "크리티컬 데미지 : \n" + (CalculatorSCD.Instance.GetCriDamageGold(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetCriDamageGold(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "크리티컬 데미지 : \n" + (CalculatorSCD.Instance.GetCriDamageGold(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerCriDamageRuby:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "크리티컬 데미지 : \n" + (CalculatorSCD.Instance.GetCriDamageRuby(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetCriDamageRuby(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "크리티컬 데미지 : \n" + (CalculatorSCD.Instance.GetCriDamageRuby(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerGetMoneyGold:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "보너스 골드 : \n" + (CalculatorSCD.Instance.GetBouseMoneyGold(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetBouseMoneyGold(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "보너스 골드 : \n" + (CalculatorSCD.Instance.GetBouseMoneyGold(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.BonePowerGetMoneyRuby:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "보너스 골드 : \n" + (CalculatorSCD.Instance.GetBouseMoneyRuby(GetLevel) * 100f).ToString("N1") + "%" + "->"
                                             + (CalculatorSCD.Instance.GetBouseMoneyRuby(GetLevel + 1) * 100f).ToString("N1") + "%";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "보너스 골드 : \n" + (CalculatorSCD.Instance.GetBouseMoneyRuby(GetLevel) * 100f).ToString("N1") + "%";
                    PriceText.text = "업글 완료 ";
                }
                break;
            // Auto-attack time is shown in seconds as returned, without the ×100 scaling used for
            // ratios.
            case LevelUpBone.AutoPower:
                LevelText.text = "+" + GetLevel + string.Empty;
                InfoText.text = "자동공격 시간 : \n" + (CalculatorSCD.Instance.GetAutoAttackShowTime(GetLevel)).ToString("N1") + "초" + "->"
                                             + (CalculatorSCD.Instance.GetAutoAttackShowTime(GetLevel + 1)).ToString("N1") + "초";
                PriceText.text = string.Empty + CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "자동공격 시간 : \n" + (CalculatorSCD.Instance.GetAutoAttackShowTime(GetLevel)).ToString("N1") + "초";
                    PriceText.text = "업글 완료 ";
                }
                break;
            case LevelUpBone.AutoPlusPower:
                LevelText.text = "+" + GetLevel + string.Empty;
                // The bonus value is shown as returned, already as a percent reduction, without
                // the ×100 scaling.
                InfoText.text = "자동공격 시간 : \n" + (CalculatorSCD.Instance.GetAutoAttackBouse(GetLevel)).ToString("N1") + "%감소" + "->"
                                             + (CalculatorSCD.Instance.GetAutoAttackBouse(GetLevel + 1)).ToString("N1") + "%감소";
                PriceText.text = string.Empty+ CalculatorSCD.Instance.GetThousandCommaText(PayPrice) + string.Empty;
                if (GetLevel == MaxLevel)
                {
                    InfoText.text = "자동공격 시간 : \n" + (CalculatorSCD.Instance.GetAutoAttackBouse(GetLevel)).ToString("N1") + "%감소";
                    PriceText.text = "업글 완료 ";
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Destroys the whole GameObject carrying this panel, not just the component.
    /// </summary>
    public void DesThisObj()
    {
        Destroy(gameObject);
    }
}
