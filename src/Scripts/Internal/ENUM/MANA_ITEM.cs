/*
 * Names mana items for cash boosts, friend invites and a Facebook link.
 */
using UnityEngine;
enum eMANA_ITEM {
    boostCashPerTab,
    boostCashPerSeconds,
    inviteFriends,
    goFacebook
}
