/*
 * Lists the phases of a town content: enter, execute, exit, getItem.
 */
using UnityEngine;

public enum eTOWN_CONTENT_STATE {
    enter, execute, exit, getItem
}
