/*
 * Names the background music tracks for main, town, fever and item.
 */
using UnityEngine;

public enum eBG_SOUND
{
    main,
    town,
    fever,
    item
}
