using UnityEngine;

/// <summary>
/// name and cost are parallel and indexed by donation place. Their length of 6 must match the
/// columns of MenuLockData.lockCondition.
/// </summary>
public class DonateData
{
    //기부처 이름
    public static string[] name = new string[]
    {
        "동네 무료급식소", "보육원", "양로원", "장학재단", "어린이 병원", "국제 구호단체"
    };

    //첫 레벨 기부금
    public static double[] cost = new double[] { 1e5, 1e6, 1e7, 1e8, 1e9, 1e10 };

    //레벨이 오를 때마다 기부금이 몇 배가 되는지
    public static readonly double INCREASE_RATE = 2;
}
