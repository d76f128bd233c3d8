/*
 * Formats money amounts as text with unit suffixes in steps of 10^4, and turns town day and hour
 * numbers into labels. SetUnitForCash walks the three parallel tables from the largest unit down
 * and shows at most convertMaxUnit table slots.
 */
using UnityEngine;

public class ConvertUnit
{
    public static int convertMaxUnit = 3;

    /// <summary>
    /// Index-aligned with convertUnit and convertDivideValue; the empty last name pairs with unit 0
    /// and factor 1 to print the remainder below 10^4.
    /// </summary>
    public static string[] convertUnitName = new string[] { "극", "재", "정", "간", "구", "양", "자", "해", "경", "조", "억", "만", "" };

    public static double[] convertUnit = new double[]{
        1e+48,
        1e+44,
        1e+40,
        1e+36,
        1e+32,
        1e+28,
        1e+24,
        1e+20,
        1e+16,
        1e+12,
        1e+08,
        1e+04,
        0
    };

    public static double[] convertDivideValue = new double[]{
        1e-48,
        1e-44,
        1e-40,
        1e-36,
        1e-32,
        1e-28,
        1e-24,
        1e-20,
        1e-16,
        1e-12,
        1e-08,
        1e-04,
        1
    };

    public static string[] convertDayOfWeek = new string[] { "월", "화", "수", "목", "금", "토", "일" };

    public static string SetUnitForCash(double cash)
    {
        string result = string.Empty;
        int counting = 0; 
        int unitsShown = 0; 

        if (cash < 1)
        {
            return "0원";
        }
        if (cash > 1E+60)
        {
            return "할만큼했다";
        }

        // Once the first unit matches, counting stays 1, so every later slot counts toward the cap
        // even when it adds nothing. Trace 123456789: '1' with the 1e8 name, remainder 23456789;
        // '2345' with the 1e4 name; then '6789' from the 0 slot. For 1e12 + 5 only the 1e12 part
        // shows, because the next two slots use up the cap.
        for (int j = 0; unitsShown < convertMaxUnit && j < convertUnit.Length; j++)
        {
            if (cash >= convertUnit[j])
            {
                if (System.Math.Floor(cash * convertDivideValue[j]) == 0)
                {
                    result += string.Empty;
                }
                else
                {
                    result += System.Math.Floor(cash * convertDivideValue[j]).ToString() + convertUnitName[j];
                }
                // Removes the amount just written, so the next smaller slot sees only the
                // remainder.
                cash -= System.Math.Floor(cash * convertDivideValue[j]) * convertUnit[j];
                counting = 1;
            }

            unitsShown += counting;

        }

        result += "원";
        return result;
    }

    public static string SetTownCurrentDay(int townCurrentDay)
    {
        return "(" + convertDayOfWeek[townCurrentDay] + ")";
    }

    /// <summary>
    /// Hours 0–24: 12 and 24 get their own prefixes, with 24 printed as 12; 0 and other values
    /// under 12 take the morning prefix unchanged.
    /// </summary>
    public static string SetTownCurrentTime(int townCurrentTime)
    {
        if(townCurrentTime == 12)
        {
                return "정오 "+ townCurrentTime + "시";
        }
        if (townCurrentTime == 24)
        {
                return "자정 " +(townCurrentTime-12)+"시";
        }
        if (townCurrentTime < 12)
        {
                return "오전 " + townCurrentTime + "시";
        }
        if (townCurrentTime > 12)
        { 
                return "오후 " + (townCurrentTime-12) + "시";
        }
        return "알수없는 시간";
    }



}
