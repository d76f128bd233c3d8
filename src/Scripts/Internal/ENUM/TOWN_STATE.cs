/*
 * Lists the town progress states, including the notBuySunday case.
 */
using UnityEngine;

enum eTOWN_STATE {
    enter, getItem, doing, done, notBuySunday
}
