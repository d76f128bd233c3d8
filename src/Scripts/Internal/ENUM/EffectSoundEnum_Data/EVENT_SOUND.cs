/*
 * Names event sounds; it currently holds a single skill entry.
 */
using UnityEngine;

public enum eEVENT_SOUND
{
    skill1
}
