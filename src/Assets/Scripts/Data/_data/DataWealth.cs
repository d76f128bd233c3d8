/*
 * Tracks the wealth items of the main wealth menu as a 3 by 20 grid of type and slot. Each cell's
 * state and current price are saved per cell, and only cells in the notSoldOut state are counted
 * as bought. ChangeCost runs every second: it moves those prices, caches their sum in
 * totalWealthCost and refreshes the wealth menu. Init fills the same cache after Load.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class DataWealth : BaseData
{
	public Wealth[][] wealthArr;
	public readonly int WEALTH_TPYE_NUM = 3; //collection/realestate/building
	public readonly int WEALTH_MAX_NUM = 20;

	//구매한 자산의 현재가 합
	public double totalWealthCost;

	public override void Assign ()
	{
		Transform wealthMenu = UIMgr.Instance.transform.FindChild ("sceneMain").FindChild ("menuParent").GetChild ((int)eMENU.wealth);
		wealthArr = new Wealth[WEALTH_TPYE_NUM][];
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			wealthArr[i] = new Wealth[WEALTH_MAX_NUM];
			for (int j = 0; j < WEALTH_MAX_NUM; j++)
			{
				// Children 0 and 1 of each type page are skipped, so slot j is child j + 2.
				wealthArr[i][j] = wealthMenu.GetChild (i).GetChild (j + 2).GetComponent<Wealth> ();
			}
		}
	}

	public override void Init ()
	{
		totalWealthCost = GetTotalWealthCost ();
	}

	public override void Load ()
	{
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			for (int j = 0; j < WEALTH_MAX_NUM; j++)
			{
				// A fresh save marks every item soldOut and starts its price at the WealthData
				// base cost.
				wealthArr[i][j].state = LoadInt ("wealthState" + i + "_" + j, eWEALTH_STATE.soldOut);
				wealthArr[i][j].currentCost = LoadDouble ("wealthCost" + i + "_" + j, WealthData.cost[i, j]);
			}
		}
	}

	public override void Save ()
	{
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			for (int j = 0; j < WEALTH_MAX_NUM; j++)
			{
				SaveInt ("wealthState" + i + "_" + j, wealthArr[i][j].state);
				SaveDouble ("wealthCost" + i + "_" + j, wealthArr[i][j].currentCost);
			}
		}
	}

	//구매한 자산의 구매가 합
	public double GetTotalStartWealthCost ()
	{
		double total = 0;
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			total += GetTotalStartWealthCost (i);
		}
		return total;
	}

	public double GetTotalStartWealthCost (int type)
	{
		double total = 0;
		for (int j = 0; j < WEALTH_MAX_NUM; j++)
		{
			// This sums base prices from WealthData, not the moved current prices; for example,
			// bought items with base costs 100 and 250 give 350.
			if (wealthArr[type][j].state == eWEALTH_STATE.notSoldOut)
				total += WealthData.cost[type, j];
		}
		return total;
	}

	//구매한 자산의 현재가 합
	public double GetTotalWealthCost ()
	{
		double total = 0;
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			total += GetTotalWealthCost (i);
		}
		return total;
	}

	public double GetTotalWealthCost (int type)
	{
		double total = 0;
		for (int j = 0; j < WEALTH_MAX_NUM; j++)
		{
			if (wealthArr[type][j].state == eWEALTH_STATE.notSoldOut)
				total += wealthArr[type][j].currentCost;
		}
		return total;
	}

	//시세 변동 (게임 시간 1초마다): 구매한 자산의 현재가가 오르내린다
	public void ChangeCost ()
	{
		for (int i = 0; i < WEALTH_TPYE_NUM; i++)
		{
			for (int j = 0; j < WEALTH_MAX_NUM; j++)
			{
				if (wealthArr[i][j].state == eWEALTH_STATE.notSoldOut)
				{
					wealthArr[i][j].ChangeIncreaseValue ();
					// Each bought item first updates its own change value and then applies a
					// random amount between -0.01 and 0.01; how that amount changes the price is
					// decided in Wealth.
					wealthArr[i][j].AddCost (Random.Range (-0.01f, 0.01f));
				}
			}
		}
		// The cache is recomputed after every move, so totalWealthCost matches the text refreshed
		// on the next line.
		totalWealthCost = GetTotalWealthCost ();
		UIMgr.Instance.sceneMain.menuArr[(int)eMENU.wealth].SetText ();
	}
}
