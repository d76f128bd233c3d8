/*
 * Three parallel arrays describe four mana packs, sharing one index. length is not derived from
 * the arrays, so a new pack means extending each array and raising length by hand.
 */
using UnityEngine;

public class IAPItemData
{
    // ProductList mana1~mana4 순서 (IAP.GiveReward: 50, 120, 700, 1500개)
    public static readonly int length = 4;

    public static string[] name = new string[]
    {
        "마나 50개", "마나 120개", "마나 700개", "마나 1500개"
    };

    public static string[] disc = new string[]
    {
        "마나 50개를 구매합니다.", "마나 120개를 구매합니다.", "마나 700개를 구매합니다.", "마나 1500개를 구매합니다."
    };

    public static string[] costText = new string[]
    {
        "1,100원", "2,500원", "12,000원", "25,000원"
    };
}
