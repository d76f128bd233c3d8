using UnityEngine;

//isWallArr(int[])에 들어가는 값이라 enum이 아닌 int 상수로 둔다
public class eIS_WALL_STATE {
    public const int Close = 0;
    public const int Open = 1;
    public const int Select = 2;
}
