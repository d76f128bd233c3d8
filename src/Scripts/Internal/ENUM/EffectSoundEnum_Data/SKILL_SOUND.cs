/*
 * Names skill sounds; it currently holds a single skill entry.
 */
using UnityEngine;

public enum eSKILL_SOUND
{
    skill0
}
