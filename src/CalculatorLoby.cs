/*
 * Holds numeric helpers: two Fibonacci functions and a stepped damage multiplier by level.
 */
using UnityEngine;

public class CalculatorLoby : Singleton<CalculatorLoby>
{
    /// <summary>
    /// Iterative version: each loop adds the previous term to sum. Example: value 5 goes 2, 3, 5.
    /// Any value of 2 or less returns 1, and sum is an int before it is returned as a long.
    /// </summary>
    public long Fibo(int value)
    {
        int number = 0;
        int number2 = 1;
        int sum = 1;

        if (value == 1 || value == 2)
        {
            return 1;
        }

        for (int i = 3; i <= value; i++)
        {
            number = sum;
            sum = sum + number2;
            number2 = number;
        }
        return sum;
    }


    public long Fibo2(int value)
    {
        if (value == 1 || value == 2)
        {
            return 1;
        }

        return Fibo2(value - 1) + Fibo2(value - 2);
    }

  
    /// <summary>
    /// Levels 0 to 4 use fixed values. From 5 up, odd levels use 11·2^(value/2-2) and even levels
    /// use 16·2^(value/2-3). Example: 5, 6, 7 and 8 give 11, 16, 22 and 32, and negative values
    /// give 0.
    /// </summary>
    public double GetDamageNum(int value)
    {
             if (value == 0) return 1;
        else if (value == 1) return 1;
        else if (value == 2) return 2;
        else if (value == 3) return 4;
        else if (value == 4) return 7;
        else if (value >= 5)
        {
            
            if (value % 2 == 0)
            {
                return System.Math.Truncate(Mathf.Pow(2, (value / 2) - 3)) * 16;
            }
            else
            {
                return System.Math.Truncate(Mathf.Pow(2, (value / 2) - 2)) * 11;
            }
        }

        return 0;
    } 
}
