/*
 * Saves and loads the beggar's level and position, plus two skill levels and the time each skill's
 * cooldown started. Assign must run first, to find the Beggar and size both skill arrays.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Globalization;

public class DataBeggar : BaseData
{
	public Beggar beggar;

	//skills
	public ObscuredInt[] skillLevel;
	public DateTime[] skillStartCoolTime;
	public readonly int SKILL_MAX_NUM = 2; //embraceNum, gazeNum
    

	public override void Assign ()
	{
		beggar = UIMgr.Instance.transform.FindChild ("sceneMain").FindChild ("gameScreenParent").FindChild ("beggar").GetComponent<Beggar> ();
		skillLevel = new ObscuredInt[SKILL_MAX_NUM];
		skillStartCoolTime = new DateTime[SKILL_MAX_NUM];
	}
        
	public override void Init ()
	{
		beggar.Init ();
	}

	public override void Load ()
	{
		beggar.level = LoadInt ("beggarLevel", 1);
		beggar.currentPosition.x = LoadFloat ("beggarPosX");
		// A fresh save places the beggar at (0, -100).
		beggar.currentPosition.y = LoadFloat ("beggarPosY", -100f);
		for (int i = 0; i < SKILL_MAX_NUM; i++)
		{
			skillLevel [i] = LoadInt ("skillLevel" + i);
			// With no saved string, the start defaults to 1800 seconds before now. Save writes
			// with the same invariant culture, so the stored string parses back here.
			skillStartCoolTime[i] = DateTime.Parse(LoadString("skillStartCoolTime" + i, DateTime.Now.AddSeconds(-1800).ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
		}
	}

	public override void Save ()
	{
		SaveInt ("beggarLevel", beggar.level);
		SaveFloat ("beggarPosX", beggar.currentPosition.x);
		SaveFloat ("beggarPosY", beggar.currentPosition.y);
		for (int i = 0; i < SKILL_MAX_NUM; i++)
		{
			SaveInt ("skillLevel" + i, skillLevel [i]);
			SaveString ("skillStartCoolTime" + i, skillStartCoolTime[i].ToString(CultureInfo.InvariantCulture));
		}
	}
}
