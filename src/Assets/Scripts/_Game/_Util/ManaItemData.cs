/*
 * Parallel arrays share one index per item. costText is only the label shown, and cost is the
 * numeric price, so a price change means editing both; 0 goes with the "무료" label.
 */
using UnityEngine;

public class ManaItemData
{
    // eMANA_ITEM 순서: 골드 뻥튀기, 골드 부스터, 친구 초대, 페이스북
    public static readonly int length = 4;

    public static string[] name = new string[]
    {
        "골드 뻥튀기", "골드 부스터", "친구 초대", "페이스북 방문"
    };

    public static string[] disc = new string[]
    {
        "10초 동안 클릭당 골드 12배", "10초 동안 초당 골드 12배", "현재 골드의 절반을 획득 (1회)", "마나 10개 획득 (1회)"
    };

    public static string[] costText = new string[]
    {
        "2 개", "2 개", "무료", "무료"
    };

    public static int[] cost = new int[]
    {
        2, 2, 0, 0
    };
}
