/*
 * Stores house progress: unspent and spent stat points, how many of each beggar item is owned, and
 * an open or closed state per wallpaper. Assign finds the item components and sizes the wallpaper
 * array, and Load then fills both, so Assign must come first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataHouse : BaseData
{
	// 능력치 포인트
	public ObscuredInt extraPoint;
	public ObscuredInt tabBuffPoint;
	public ObscuredInt secondsBuffPoint;
	public ObscuredInt rewardBuffPoint;
	public readonly int START_EXTRA_POINT = 10;

	// 거지용품, 벽지 (eIS_WALL_STATE)
	public BeggarItem[] beggarItemArr;
	public int[] isWallArr;
	/// <summary>
	/// Item slots follow BeggarItemData.name, so the item parent needs one child per name.
	/// </summary>
	public readonly int BEGGAR_ITEM_MAX = BeggarItemData.name.Length;
	public readonly int WALL_MAX = System.Enum.GetNames (typeof(eWALL)).Length; // 13

	public override void Assign ()
	{
		Transform beggarItemParent = UIMgr.Instance.transform.FindChild ("sceneTown").FindChild ("menuParent").GetChild ((int)eTOWN_MENU.house).FindChild ("scroll_house").FindChild ("beggarItemParent");
		beggarItemArr = new BeggarItem[BEGGAR_ITEM_MAX];
		for (int i = 0; i < BEGGAR_ITEM_MAX; i++)
		{
			beggarItemArr[i] = beggarItemParent.GetChild (i).GetComponent<BeggarItem> ();
		}
		// The array is only sized here; its values come from Load.
		isWallArr = new int[WALL_MAX];
	}

	// 거지용품으로 얻은 포인트의 합.
	public int GetTotalBuffPoint ()
	{
		int total = 0;
		for (int i = 0; i < BEGGAR_ITEM_MAX; i++)
		{
			// Each item adds its owned count; for example, counts 2, 0 and 3 give 5.
			total += beggarItemArr [i].count;
		}
		return total;
	}

	public override void Load ()
	{
		// A new save starts with START_EXTRA_POINT (10) unspent points and none spent on any buff.
		extraPoint = LoadInt ("extraPoint", START_EXTRA_POINT);
		tabBuffPoint = LoadInt ("tabBuffPoint", 0);
		secondsBuffPoint = LoadInt ("secondsBuffPoint", 0);
		rewardBuffPoint = LoadInt ("rewardBuffPoint", 0);
		for (int i = 0; i < BEGGAR_ITEM_MAX; i++)
		{
			beggarItemArr [i].count = LoadInt ("beggarItemCount" + i, 0);
		}
		for (int i = 0; i < WALL_MAX; i++)
		{
			// 기본 벽지는 처음부터 열려있다.
			isWallArr [i] = LoadInt ("isWallArr" + i, i == 0 ? eIS_WALL_STATE.Open : eIS_WALL_STATE.Close);
		}
	}

	public override void Save ()
	{
		SaveInt ("extraPoint", extraPoint);
		SaveInt ("tabBuffPoint", tabBuffPoint);
		SaveInt ("secondsBuffPoint", secondsBuffPoint);
		SaveInt ("rewardBuffPoint", rewardBuffPoint);
		for (int i = 0; i < BEGGAR_ITEM_MAX; i++)
		{
			SaveInt ("beggarItemCount" + i, beggarItemArr [i].count);
		}
		for (int i = 0; i < WALL_MAX; i++)
		{
			SaveInt ("isWallArr" + i, isWallArr [i]);
		}
	}
}
