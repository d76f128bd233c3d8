using UnityEngine;

public class TownMenuData
{
    //마을 메뉴 이름 (eTOWN_MENU 순서)
    public static string[] name = new string[]
    {
        "사장거지집", "기부", "오늘의 학원", "복권방", "점집", "은행", "PC방", "공원",
        "공항", "슈퍼마켓", "카페", "영화관", "병원", "태권도장", "도서관"
    };

    //메뉴 오브젝트 이름 (eTOWN_MENU 순서)
    public static string[] objectName = new string[]
    {
        "house", "donate", "todayAcademy", "todayLottery", "fortune", "bank", "pcCafe", "park",
        "airport", "superMarket", "cafe", "theater", "hospital", "martialGym", "library"
    };
}
