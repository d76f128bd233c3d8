/*
 * Product ID constants that IAP.GiveReward switches on when granting mana.
 */
using UnityEngine;

public class ProductList
{

    public const string mana1 = "mana1";
    public const string mana2 = "mana2";
    public const string mana3 = "mana3";
    public const string mana4 = "mana4";


    public ProductList()
    {

    }
}
