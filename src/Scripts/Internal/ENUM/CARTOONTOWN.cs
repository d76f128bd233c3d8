using UnityEngine;

//eCARTOONDATAFILE.town 의 cartoonList index, eTOWN_MENU 순서
public enum eCARTOONTOWN {
    house, donate, todayAcademy, todayLottery, fortune, bank, pccafe, park, airport, supermarket, cafe, theater, hospital, martialgym, library
}
