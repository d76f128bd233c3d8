/*
 * Lists the UI states, from main and town menus to popups and system.
 */
using UnityEngine;

public enum eMENU_STATE {
    main,
    main_menu,
    main_menu_wealth,
    town,
    town_menu,
    sleep,
    popup,
    remainTimePopup,
    popupCartoon,
    card,
    changePos,
    option,
    system,
}
