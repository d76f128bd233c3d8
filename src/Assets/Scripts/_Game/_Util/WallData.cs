/*
 * A wallpaper index picks its shown name; there are thirteen names, so valid indexes are 0 to 12.
 */
using UnityEngine;

public class WallData
{
    //벽지 이름 (eWALL 순서)
    public static string[] name = new string[]
    {
        "기본", "히말라야", "사막1", "사막2", "초원", "숲", "빙하1", "빙하2", "달",
        "거리1", "거리2", "거리3", "거리4"
    };
}
