using UnityEngine;

public class MenuLockData
{
    //[메뉴(eTOWN_MENU), 기부처(DonateData)] 메뉴를 여는데 필요한 기부 레벨 (0 = 조건 없음)
    //잠긴 메뉴(9~14)는 조건이 하나 이상 있어야 열린다. 한 기부처의 조건값은 메뉴마다 달라서, 한 번의 기부로 메뉴가 하나씩만 열린다.
    public static int[,] lockCondition = new int[,]
    {
        {0, 0, 0, 0, 0, 0}, // house
        {0, 0, 0, 0, 0, 0}, // donate
        {0, 0, 0, 0, 0, 0}, // todayAcademy
        {0, 0, 0, 0, 0, 0}, // todayLottery
        {0, 0, 0, 0, 0, 0}, // fortune
        {0, 0, 0, 0, 0, 0}, // bank
        {0, 0, 0, 0, 0, 0}, // pcCafe
        {0, 0, 0, 0, 0, 0}, // park
        {0, 0, 0, 0, 0, 0}, // airport
        {1, 0, 0, 0, 0, 0}, // superMarket
        {2, 1, 0, 0, 0, 0}, // cafe
        {3, 2, 1, 0, 0, 0}, // theater
        {4, 3, 2, 1, 0, 0}, // hospital
        {5, 4, 3, 2, 1, 0}, // martialGym
        {6, 5, 4, 3, 2, 1}, // library
    };
}
