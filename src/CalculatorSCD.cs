/*
 * Singleton holding the game's number formulas: rounding helpers, costs and bonus fractions that
 * grow linearly with a level, timers that shrink with a level, per-bone base damage, and
 * thousands-separated display text. Almost every method depends only on its arguments.
 * GetAutoAttackTime also reads the saved auto-attack bonus level from ManagerSaveLoad.
 * SetSwordStat and RealAttack combine these through Singleton<CalculatorSCD>.Instance to get
 * damage, crit chance and weapon uses.
 */
using UnityEngine;

public class CalculatorSCD : Singleton<CalculatorSCD>
{
    public float GetRound(float num)
    {
        return Mathf.Round(num);
    }
    public float GetRoundUp(float num)
    {
        return Mathf.Ceil(num);
    }
    public float GetRoundDown(float num)
    {
        return Mathf.Floor(num);
    }
    /// <summary>
    /// Raises num by _Uppersent percent, then rounds up: num 100 with 15 gives ceil(15 + 100) =
    /// 115.
    /// </summary>
    public float GetRoundUp(float num,float _Uppersent)
    {
        return Mathf.Ceil(num * _Uppersent * 0.01f + num);
    }

    public float GetPow(float a, float b)
    {
        return Mathf.Pow(a, b);
    }
    public float GetPoint(int num)
    {
        return GetPow(2, num);
    }
    /// <summary>
    /// Iterative Fibonacci where ny is the current term and cy the one before, so Fibo(3) = 2 and
    /// Fibo(5) = 5; other inputs below 3 skip the loop and return 1.
    /// </summary>
    public float Fibo(float value)
    {
        float pvy = 0f;
        float cy = 1f;
        float ny = 1f;
        if (value == 1f || value == 2f)
            return 1;
        for (int i = 3; i <= value; i++)
        {
            pvy = ny;
            ny = ny + cy;
            cy = pvy;
        }
        return ny;        
}
    public float Fibo2(int value)
    {
        if(value == 1|| value == 2)
        {
            return 1;
        }
        return Fibo2(value-1)+ Fibo2(value-2);
    }
    /// <summary>
    /// Fixed values for 0 to 4 are 1, 1, 2, 4, 7. From 5 on, with i = value - 5, the result is 2^(i
    /// + i/2) with integer halving, times 10 for odd value and 15 for even. Value 7 gives 2^3 * 10
    /// = 80, and value 8 gives 2^4 * 15 = 240. Negative input falls through to 0.
    /// </summary>
    public float GetDamageNum(int value)
    {
        if(value ==0 || value == 1)
        {
            return 1;
        }
        if(value == 2)
        {
            return 2;
        }
        if(value == 3)
        {
            return 4;
        }
        if(value == 4)
        {
            return 7;
        }
        if(value>=5)
        {
            int i = value-5;
            if (value % 2 == 1)
            {
                return Singleton<CalculatorSCD>.Instance.GetRoundUp(Singleton<CalculatorSCD>.Instance.GetPow(2, i + (i / 2)) * 10);

            }
            else
            {
                return Singleton<CalculatorSCD>.Instance.GetRoundUp(Singleton<CalculatorSCD>.Instance.GetPow(2, i + (i / 2)) * 15);
            }
        }
        return 0;
    }
    public int GetTypeMoney(int num)
    {
        return (num + 1) * 2;
        }

    public float GetDamagUpPersent(int num)
    {
        return num* 0.01f;
    }
    public float GetDamagUpPersentRuby(int num)
    {
        return num * 0.05f;
    }
    public float GetCriPersentGold(int num)
    {
        return num * 0.005f;
    }
    public float GetCriPersentRuby(int num)
    {
        return num * 0.01f;
    }
    public float GetCriDamageGold(int num)
    {
        return num * 0.05f;
    }
    public float GetCriDamageRuby(int num)
    {
        return num * 0.1f;
    }
    public float GetBouseMoneyGold(int num)
    {
        return num * 0.01f;
    }
    public float GetBouseMoneyRuby(int num)
    {
        return num*0.05f;
    }
    public float GetBousePersent(int num, float persent)
    {
        return (num * 0.01f) * persent;
    }


    public int GetBoneCreateMaxNum(int num)
    {
        return 5+num;
    }
    public int GetBoneCreateMaxNumCreate(int num)
    {
        return  5+num;
    }

    public float GetBoneCreateLevelTimeCreate(int num)
    {
        return 7f-(num* 0.1f); 
    }
    public float GetRubyPriceAutoAttack(int num)
    {
        return 100 * (num + 1);
    }

    /// <summary>
    /// Takes the base time 33 - num and cuts 2 percent per saved bonus level: num 3 with bonus
    /// level 5 gives 30 * 0.9 = 27. GetAutoAttackShowTime returns the base without the cut.
    /// </summary>
    public float GetAutoAttackTime(int num)
    {
        return (33 - num)*(1f-GetAutoAttackBouse(ManagerSaveLoad.PowerLevelAutoAttackBouse)*0.01f);
    }

    public float GetAutoAttackShowTime(int num)
    {
        return 33 - num;
    }
    public float GetAutoAttackBouse(int num)
    {

        return num*2;
    }
    public float GetAutoGeneratorTime(int num)
    {
        return 36 - num;
    }
    public float GetAutoCombineTime(int num)
    {
        return 36 - num;
    }

    public float FreeBone(int num)
    {

        return num * 0.5f;
    }


    /// <summary>
    /// Cost follows the Fibonacci sequence: num 0, 1, 2, 3 cost 50, 100, 150, 250.
    /// </summary>
    public float GetBoneUpgradeMoney(float num)
    {

        return Fibo(num+2) * 50f;
    }
    public float GetUpgradeRuby(int num)
    {
        return num * 10 + 10;
    }
    public float GetUpgradeRuby(int num,int bousePrice)
    {
        return num * 10 * bousePrice + 10*bousePrice;
    }
    public float GetPersentBoneLevelUp(int num)
    {
        return num*0.005f;
    }
    public float GetPersentArtiBoneLevelUp(int num)
    {
        return num * 0.01f;
    }
    public void GetButton(int num)
    {
        Debug.Log(Fibo(num+2)*50);
    }
    

    
    /// <summary>
    /// Only the last digit counts. Digit 0 gives 1, otherwise digit / 2 + 1, so 2 and 3 give 2, 9
    /// gives 5, and 15 gives 3.
    /// </summary>
    public int GetMonsterMaxNum(int num)
    {
        if(num % 10 == 0)
        {
            return 1;
        }
        return (num%10/2) + 1;
    }
    /// <summary>
    /// Adds one use per 25 levels to the base of 3: level 23 gives 3, 24 gives 4, 49 gives 5.
    /// </summary>
    public int GetMaxAttackNum(int num)
    {
        return 3 + ((num + 1) / 25);
    }
    /// <summary>
    /// The "#,###" pattern prints nothing for zero, so zero is returned as "0" directly. 1234567
    /// becomes "1,234,567" with the current culture's separator.
    /// </summary>
    public string GetThousandCommaText(int data)
    {
        if (data == 0)
        {
            return data +"";
        }
        return string.Format("{0:#,###}", data);
    }
    public string GetThousandCommaText(float data)
    {
        if (data == 0)
        {
            return data + "";
        }
        return string.Format("{0:#,###}", data);
    }
    public string GetThousandCommaText(double data)
    {
        if (data == 0)
        {
            return data + "";
        }
        return string.Format("{0:#,###}", data);
    }
    public string GetThousandCommaTextInBattle(double data)
    {
        if (data == 0)
        {
            return "miss";
        }
        return string.Format("{0:#,###}", data);
    }
    /// <summary>
    /// Any Accurancy other than these three yields 0, which zeroes the damage RealAttack builds
    /// from it.
    /// </summary>
    public float GetAccurancyNum(Accurancy _accurancy)
    {
        if(_accurancy == Accurancy.Good)
        {
            return 1.5f;
        }
        else if(_accurancy == Accurancy.Normal)
        {
            return 1;
        }
        else if(_accurancy == Accurancy.Bad)
        {
            return 0.7f;
        }
        return 0;
    }

    /// 소숫점 첫째자리만 출력
    public float FloatMaker(double num)
    {
        // Rounds through text: "N1" keeps one decimal with culture separators, and float.Parse
        // accepts those separators, so 1234.56 becomes 1234.6.
        double a = num;
        float damage = float.Parse(a.ToString("N1"));
        return damage;
    }
    public float FloatMaker(float num)
    {
        double a = num;
        float damage = float.Parse(a.ToString("N1"));
        return damage;
    }
}
