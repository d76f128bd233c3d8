/*
 * Keeps the level of each donate button in the town donate menu, saved per slot. Assign gathers
 * the Donate components and Load sets their levels. Init then lets each Donate derive its costs
 * from that level, so it relies on Load having run first.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataDonate : BaseData
{
	public Donate[] donateArr;
	public readonly int DONATE_MAX_NUM = 6;

	public override void Assign ()
	{
		// SceneTown_Donate.Init 이 쓰는 기부 메뉴의 버튼들 (0번 자식 다음부터).
		Transform donateParent = UIMgr.Instance.transform.FindChild ("sceneTown").FindChild ("menuParent").GetChild ((int)eTOWN_MENU.donate);
		donateArr = new Donate[DONATE_MAX_NUM];
		for (int i = 0; i < DONATE_MAX_NUM; i++)
		{
			// Slot i here is also the DonateData index that Init passes to that button.
			donateArr[i] = donateParent.GetChild (i + 1).GetComponent<Donate> ();
		}
	}

	public override void Init ()
	{
		for (int i = 0; i < DONATE_MAX_NUM; i++)
		{
			donateArr [i].Init (i);
		}
	}

	public override void Load ()
	{
		for (int i = 0; i < DONATE_MAX_NUM; i++)
		{
			donateArr [i].level = LoadInt ("donateLevel" + i, 0);
		}
	}

	public override void Save ()
	{
		for (int i = 0; i < DONATE_MAX_NUM; i++)
		{
			SaveInt ("donateLevel" + i, donateArr [i].level);
		}
	}
}
