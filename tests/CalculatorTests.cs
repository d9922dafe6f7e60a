/*
 * Checks CalculatorSCD's formulas against fixed numbers. The constructor opens Intro first, and
 * CalculatorSCD.Instance is then read through Calc, which is only a short name for it.
 */
using System.Linq;
using Xunit;

/// <summary>CalculatorSCD's formulas and branches, which damage, prices, stages and texts rest on.</summary>
public class CalculatorTests : GameTest
{
    public CalculatorTests() => Open("Intro");

    private static CalculatorSCD Calc => CalculatorSCD.Instance;

    [Fact]
    public void DamageTableHasFixedLowTiersThenPowersByParity()
    {
        // Tiers 0 to 5 give 1, 1, 2, 4, 7 and 10, and tiers 6 to 8 give 30, 80 and 240; a negative
        // tier gives 0.
        Assert.Equal(new float[] { 1, 1, 2, 4, 7, 10, 30, 80, 240 },
            new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }.Select(Calc.GetDamageNum));
        Assert.Equal(0, Calc.GetDamageNum(-1));
    }

    [Fact]
    public void StageQuotaAndWeaponUses()
    {
        // Stages 0 and 20 need one kill, 7 needs 4 and 29 needs 5. Stage 23 allows 3 weapon uses
        // and stage 24 allows 4.
        Assert.Equal(1, Calc.GetMonsterMaxNum(0));
        Assert.Equal(1, Calc.GetMonsterMaxNum(20));
        Assert.Equal(4, Calc.GetMonsterMaxNum(7));
        Assert.Equal(5, Calc.GetMonsterMaxNum(29));
        Assert.Equal(3, Calc.GetMaxAttackNum(23));
        Assert.Equal(4, Calc.GetMaxAttackNum(24));
    }

    [Fact]
    public void ThousandCommasKeepZeroAndBattleZeroIsMiss()
    {
        Assert.Equal("0", Calc.GetThousandCommaText(0));
        Assert.Equal("1,234,567", Calc.GetThousandCommaText(1234567));
        Assert.Equal("0", Calc.GetThousandCommaText(0f));
        Assert.Equal("12,346", Calc.GetThousandCommaText(12345.6));
        // Zero prints as 0 except in battle, where it prints as miss.
        Assert.Equal("miss", Calc.GetThousandCommaTextInBattle(0));
        Assert.Equal("2,000", Calc.GetThousandCommaTextInBattle(2000));
    }

    [Fact]
    public void AccuracyFactorsAndRounding()
    {
        Assert.Equal(1.5f, Calc.GetAccurancyNum(Accurancy.Good));
        Assert.Equal(1f, Calc.GetAccurancyNum(Accurancy.Normal));
        Assert.Equal(0.7f, Calc.GetAccurancyNum(Accurancy.Bad));
        Assert.Equal(0f, Calc.GetAccurancyNum(Accurancy.Miss));
        // Halves round to even, so 2.5 gives 2 and 3.5 gives 4. GetRoundUp(10, 3) gives 11, and
        // FloatMaker keeps one decimal, turning 3.46 into 3.5.
        Assert.Equal(2f, Calc.GetRound(2.5f));
        Assert.Equal(4f, Calc.GetRound(3.5f));
        Assert.Equal(11f, Calc.GetRoundUp(10f, 3f));
        Assert.Equal(3.5f, Calc.FloatMaker(3.46));
    }

    [Fact]
    public void UpgradePricesFollowFibonacciAndRubyTiers()
    {
        // A bone upgrade costs 50 at level 0 and 250 at level 3; GetUpgradeRuby(2, 2) is 60 and
        // GetTypeMoney(2) is 6.
        Assert.Equal(50f, Calc.GetBoneUpgradeMoney(0));
        Assert.Equal(250f, Calc.GetBoneUpgradeMoney(3));
        Assert.Equal(60f, Calc.GetUpgradeRuby(2, 2));
        Assert.Equal(6, Calc.GetTypeMoney(2));
    }
}
