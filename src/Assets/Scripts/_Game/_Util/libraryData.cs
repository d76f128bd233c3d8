/*
 * Each book is one index into three parallel arrays: a title, the left page text and the right
 * page text, with newline characters breaking lines inside a page.
 */
using UnityEngine;

public class libraryData
{
    /// <summary>
    /// This is not derived from the arrays, so adding a book means raising it by hand.
    /// </summary>
    public static readonly int BOOK_MAX = 5;

    //책 제목
    public static string[] name = new string[]
    {
        "개미와 베짱이", "토끼와 거북이", "흥부와 놀부", "해님 달님", "혹부리 영감"
    };

    //왼쪽 페이지
    public static string[] page1 = new string[]
    {
        "여름 내내 개미는 부지런히 일했고\n베짱이는 노래만 불렀다.",
        "토끼는 거북이를 놀리며\n달리기 시합을 하자고 했다.",
        "착한 흥부는 다친 제비의\n다리를 고쳐 주었다.",
        "호랑이는 떡 하나 주면\n안 잡아먹겠다고 했다.",
        "노래 잘하는 혹부리 영감은\n도깨비에게 혹을 떼어 주었다.",
    };

    //오른쪽 페이지
    public static string[] page2 = new string[]
    {
        "겨울이 오자 베짱이는\n개미에게 먹을 것을 구걸했다.\n(구걸은 역시 타이밍이다.)",
        "토끼가 낮잠을 자는 동안\n거북이는 쉬지 않고 걸어 이겼다.",
        "제비가 물어다 준 박씨에서\n금은보화가 쏟아져 나왔다.",
        "오누이는 하늘에서 내려온\n동아줄을 타고 해와 달이 되었다.",
        "욕심쟁이 영감은 혹을 떼러 갔다가\n혹을 하나 더 붙이고 왔다.",
    };
}
