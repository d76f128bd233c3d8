using UnityEngine;

public class SkillData
{
    // skill0: 한방에 클릭당 골드 N배 획득 (+50/탭), skill1: 30초 동안 초당 N번 탭 (+2/초당 탭)
    public static int[] startStat = new int[] { 50, 2 };
    /// <summary>
    /// Parallel to startStat. Index 0 and index 1 are the two skills.
    /// </summary>
    public static int[] statAddValue = new int[] { 50, 2 };
}
