/*
 * Names the skills; it currently holds two entries.
 */
using UnityEngine;

public enum eSKILL {
    skill0, skill1
}
