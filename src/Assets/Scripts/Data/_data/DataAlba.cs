/*
 * Binds eighteen Alba components found under a fixed UI path. It then saves and loads each one's
 * level, position and draw order under keys that end in its slot index. Assign must run before
 * Init, Load or Save, because they all index albaArr.
 */
using UnityEngine;
using System.IO; //StreamReader
using CodeStage.AntiCheat.ObscuredTypes;

public class DataAlba : BaseData
{
    Transform albaParent;
	public Alba[] albaArr;
	public readonly int ALBA_MAX_NUM = 18;

	public override void Assign ()
	{
		albaParent = UIMgr.Instance.transform.FindChild ("sceneMain").FindChild ("gameScreenParent").FindChild ("albaParent");
		albaArr = new Alba[ALBA_MAX_NUM];
		for (int i = 0; i < ALBA_MAX_NUM; i++)
		{
			// Child i of albaParent becomes slot i and is renamed to its index, so the parent
			// needs at least ALBA_MAX_NUM children.
			albaArr[i] = albaParent.GetChild (i).GetComponent<Alba> ();
			albaArr[i].gameObject.name = string.Empty + i;
		}
	}

    public override void Init ()
	{
		for (int i = 0; i < ALBA_MAX_NUM; i++)
		{
			albaArr [i].Init ();
		}

		#region sprite order set
		for (int i = 0; i < ALBA_MAX_NUM; i++)
		{				
			for (int j = 0; j < ALBA_MAX_NUM; j++)
			{
				// The outer loop walks orders from 17 down to 0. Each alba whose spriteOrder
				// matches is moved to the sibling index equal to that order.
				if (albaArr[j].spriteOrder == ALBA_MAX_NUM - i - 1)
				{
					albaArr[j].transform.SetSiblingIndex (albaArr[j].spriteOrder);
				}
			}
		}
		#endregion
    }

	public override void Load ()
	{
		for (int i = 0; i < ALBA_MAX_NUM; i++)
		{
			// With nothing saved, slot 0 starts at level 0 and every other slot at -1.
			if(i == 0)
				albaArr [i].level = LoadInt ("albaLevel" + i, 0);
			else
				albaArr[i].level = LoadInt("albaLevel" + i, -1);
			albaArr [i].currentPosition.x = LoadFloat ("albaPosX" + i);
			albaArr [i].currentPosition.y = LoadFloat ("albaPosY" + i);
			// An unsaved spriteOrder defaults to the slot index, so slot 5 draws at order 5.
			albaArr [i].spriteOrder = LoadInt ("albaSpriteOrder" + i, i);
		}
	}

	public override void Save ()
	{
		for (int i = 0; i < ALBA_MAX_NUM; i++)
		{
			SaveInt ("albaLevel" + i, albaArr [i].level);
			SaveFloat ("albaPosX" + i, albaArr [i].currentPosition.x);
			SaveFloat ("albaPosY" + i, albaArr [i].currentPosition.y);
			SaveInt ("albaSpriteOrder" + i, albaArr [i].spriteOrder);
		}
	}
}
