/*
 * Names the effect sounds for the cash and click events.
 */
using UnityEngine;

public enum eEFFECT_SOUND
{
    cash,
    click
}
