/*
 * Static list of 39 item names grouped by place. Each place owns a contiguous run that starts at
 * its _INDEX field and holds _MAX entries. BeggarItem uses the same index into this list and into
 * the house sprite array.
 */
using UnityEngine;

public class BeggarItemData
{
    //모든 아이템 이름
    public static string[] name = new string[]
    {
       "강철 솔방울", "황금 사슴벌레", "다이아몬드 단풍잎", "비단 돗자리", "출입금지 표지판", "번개맞은 나뭇가지",
       "핫세븐", "달콤한 떡볶이", "매운 팝콘", "느끼한 버터칩", "30분 카레", "60분 짜장",
       "시베리아산 원두", "신기한 머그컵", "김치 치즈 케익", "쓴 과일쥬스", "뜨거운 팥빙수", "아재드립커피",
       "골드 회원권", "타버린 팝콘", "김빠진 콜라'", "먹다만 츄러스", "나쵸 부스러기", "마늘 오징어구이",
       "황금 청진기", "맛있는 알약", "반짝이는 가위", "깨끗한 체온계", "꽈베기 주사기", "지압 슬리퍼",
       "깨지지않는 송판", "찢어진 도복", "무지개 허리띠", "두꺼운 책갈피", "찢어진 마법책", "오래된 돋보기안경",
       "천년만년필", "푹신푹신 돌방석", "고장난 흔들의자",
    };

    /// <summary>
    /// For example, CAFE_INDEX 12 with CAFE_MAX 6 covers names 12 to 17, from "시베리아산 원두" to
    /// "아재드립커피".
    /// </summary>
    public static readonly int PARK_INDEX = 0;       public static readonly int SUPERMARKET_INDEX = 6;   public static readonly int CAFE_INDEX = 12;
    public static readonly int THEATER_INDEX = 18;   public static readonly int HOSPITAL_INDEX = 24;     public static readonly int MATIALGYM_INDEX = 30;  public static readonly int LIBRARY_INDEX = 33;

    public static readonly int PARK_MAX = 6;            public static readonly int SUPERMARKET_MAX = 6;      public static readonly int CAFE_MAX = 6;      
    /// <summary>
    /// MATIALGYM_MAX is only 3, so the martial gym covers names 30 to 32. The library then runs
    /// from 33 to 38, the last name.
    /// </summary>
    public static readonly int THEATER_MAX = 6;      public static readonly int HOSPITAL_MAX = 6;        public static readonly int MATIALGYM_MAX = 3;   public static readonly int LIBRARY_MAX = 6;
}
