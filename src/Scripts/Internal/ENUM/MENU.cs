/*
 * Names the top-level menus, ending with the main entry.
 */
using UnityEngine;

public enum eMENU {
    beggar,
    alba,
    wealth,
    item,
    town,
    main
}
