/*
 * Names item buffs that boost cash per tap or per second.
 */
using UnityEngine;

public enum eITEM_BUFF {
    boostCashPerTab,
    boostCashPerSeconds
}
