using UnityEngine;

//tab 돈빼앗기 때문에 tab부분에서도 해당 eTOWN_MENU를 이용하므로 enum값 건드리지 말것
public enum eTOWN_MENU{
    /// <summary>
    /// main comes after the fifteen places, so its value is 15.
    /// </summary>
    house, donate, todayAcademy, todayLottery, fortune, bank, pcCafe, park, airport, superMarket, cafe, theater, hospital, martialGym, library,
    main
}
