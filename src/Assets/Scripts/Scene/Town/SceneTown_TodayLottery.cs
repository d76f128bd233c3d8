/*
 * Runs the town lottery menu. ShowMenu picks buttons from the day and the sold-out flag, and
 * SetCartoon steps a three-stage dialog. Buying with cash or finishing an ad leads to a random
 * rank and a cash reward. Ad results arrive through static Ads events, which are subscribed only
 * while the object is enabled. The reward is computed when the result popup opens, but it is paid
 * only when the popup's yes event fires.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class SceneTown_TodayLottery : BaseUI
{
	private Button btn_buyLotteryWithCash;
	private Button btn_buyLotteryWithMana;
	private Button btn_soldOut;
	private Button btn_checkLottery;
	private Button btn_cashLotterySunday;
	private Button btn_manaLotterySunday;
	private Button btn_goNextPage;

	private Image image_rank;

	private double reward;
	/// <summary>
	/// Dialog stage for SetCartoon: it moves from enter to getItem to done, then stays at done.
	/// </summary>
	private eTOWN_STATE curState;

	private double lotteryCashCost = 10000;
	
	private void OnEnable()
	{
		SetActiveFalseContents();
		
		Ads.finishedAds += finishedAds;
		Ads.failedAds += failedAds;
	}
	private void OnDisable()
	{
		Ads.finishedAds -= finishedAds;
		Ads.failedAds -= failedAds;
	}

	public override void Init()
	{
		btn_buyLotteryWithCash = transform.FindChild("btn_buyLotteryWithCash").GetComponent<Button>();
		btn_buyLotteryWithMana = transform.FindChild("btn_buyLotteryWithMana").GetComponent<Button>();
		btn_soldOut = transform.FindChild("btn_soldOut").GetComponent<Button>();
		btn_checkLottery = transform.FindChild("btn_checkLottery").GetComponent<Button>();
		btn_cashLotterySunday = transform.FindChild("btn_cashLotterySunday").GetComponent<Button>();
		btn_manaLotterySunday = transform.FindChild("btn_manaLotterySunday").GetComponent<Button>();
		btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();

		image_rank = transform.FindChild("image_rank").GetComponent<Image>();
	}

	public override void SetText()
	{
	}

	public override void SetButton()
	{
		btn_buyLotteryWithCash.onClick.AddListener(() => {
			BuyLotterWithCash();
		});
		btn_buyLotteryWithMana.onClick.AddListener(() => {
			DataMgr.Instance.ads.ShowAd();
		});
		btn_checkLottery.onClick.AddListener(() => {
			DataMgr.Instance.town.dataTodayLottery.isSoldOut = false;
			CheckLottery(true);
			SetCartoon();
		});
		btn_goNextPage.onClick.AddListener(() => {
			SetCartoon();
		});
	}

	/// <summary>
	/// Shows the menu.
	/// </summary>
	public void ShowMenu()
	{
		curState = eTOWN_STATE.enter;
		// Must come before the activations below, because SetCartoon hides every button first.
		SetCartoon();

		image_rank.gameObject.SetActive(true);

		//if Day is Monday, so refresh this menu's info
		if (DataMgr.Instance.town.townCurrentDay == 0)
		{
			DataMgr.Instance.town.dataTodayLottery.isSoldOut = false;
		}
		if (DataMgr.Instance.town.townCurrentDay != 6)
		{
			if (DataMgr.Instance.town.dataTodayLottery.isSoldOut == true)
			{
				btn_soldOut.gameObject.SetActive(true);
				btn_buyLotteryWithMana.gameObject.SetActive(true);
			}
			else
			{
				btn_buyLotteryWithCash.gameObject.SetActive(true);
				btn_buyLotteryWithMana.gameObject.SetActive(true);
			}
		}
		else
		{
			if (DataMgr.Instance.town.dataTodayLottery.isSoldOut == true)
			{
				btn_checkLottery.gameObject.SetActive(true);
				btn_manaLotterySunday.gameObject.SetActive(true);
			}
			else
			{
				btn_cashLotterySunday.gameObject.SetActive(true);
				btn_manaLotterySunday.gameObject.SetActive(true);
			}
		}
	}

	public void SetCartoon()
	{
		SetActiveFalseContents();
		
		// Page is a class taken from CartoonMgr's list, so setting dialog changes that shared
		// object.
		Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.todayLottery].pageList[0];
		switch (curState)
		{
		case eTOWN_STATE.enter:
			{
				page.dialog = "요행을 바랄 수는 없지만 가끔은....!";
				curState = eTOWN_STATE.getItem;
				break;
			}
		case eTOWN_STATE.getItem:
			{
				page.dialog = "아싸!";
				// Only this stage shows the next-page button, and its click calls SetCartoon again
				// to reach done.
				btn_goNextPage.gameObject.SetActive(true);
				curState = eTOWN_STATE.done;
				break;
			}
		case eTOWN_STATE.done:
			{
				page.dialog = "더이상 할일은 없겠지";
				break;
			}
		}
		CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
	}

	public void BuyLotterWithCash()
	{
		// Needs cash of at least lotteryCashCost (10000). On success it takes the cash, marks the
		// ticket sold out and advances the dialog.
		if ((double)DataMgr.Instance.cash >= lotteryCashCost)
		{
			DataMgr.Instance.SubtractCash(lotteryCashCost);
			DataMgr.Instance.town.dataTodayLottery.isSoldOut = true;
			UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.todayLottery],"행운 깡통을 구입했습니다.\n당첨여부는 <color=yellow>일요일</color>에\n확인 할 수 있습니다.");
			SetCartoon();
		}
		else
		{
			UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.todayLottery],"돈이 부족합니다");
		}
	}

	public void CheckLottery(bool isCashLottery)
	{
		// Integer Range gives 0 to 199. For cash tickets, ranks 5, 4, 3, 2 and 1 cover 79, 60, 40,
		// 20 and 1 of the 200 values. Ad tickets lower every bound by one, giving 78 values for
		// rank 5 and 2 for rank 1.
		int ranNum = UnityEngine.Random.Range(0, 200);

		int rank = 0;
		if (isCashLottery == true)
		{
			if (ranNum < 79)		rank = 5;
			else if (ranNum < 139)	rank = 4;
			else if (ranNum < 179)	rank = 3;
			else if (ranNum < 199)	rank = 2;
			else					rank = 1;
		}
		else
		{
			if (ranNum < 78)		rank = 5;
			else if (ranNum < 138)	rank = 4;
			else if (ranNum < 178)	rank = 3;
			else if (ranNum < 198)	rank = 2;
			else					rank = 1;
		}

		reward = GetLotteryReward(isCashLottery,rank);
	
		UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.todayLottery],"<size=40><color=orange>" + rank + "등 당첨!</color></size>\n축하합니다.\n" + rank + "등에 당첨되었습니다.\n상금: <color=yellow>" + ConvertUnit.SetUnitForCash(reward) + "</color>");
		// GiveReward removes itself from the event, so each subscription pays the stored reward
		// once.
		Popup.OnTouchYes += GiveReward;
	}
	public void GiveReward()
	{
		Popup.OnTouchYes -= GiveReward;
		DataMgr.Instance.AddCash(reward);
	}

	public double GetLotteryReward(bool isCashLottery, int _rank)
	{
		// A cash ticket's rank 1 pays 1.0 times current cash; an ad ticket's pays 0.30 times. With
		// 50000 cash, rank 3 pays 2500 either way, and rank 5 always pays a flat 10000.
		if(isCashLottery == true)
		{
			switch (_rank)
			{
			case 1 : return (double)DataMgr.Instance.cash * 1.0;
			case 2 : return (double)DataMgr.Instance.cash * 0.10;
			case 3 : return (double)DataMgr.Instance.cash * 0.05;
			case 4 : return (double)DataMgr.Instance.cash * 0.01;
			case 5 : return 10000;
			}
		}
		else
		{
			switch (_rank)
			{
			case 1 : return (double)DataMgr.Instance.cash * 0.30;
			case 2 : return (double)DataMgr.Instance.cash * 0.10;
			case 3 : return (double)DataMgr.Instance.cash * 0.05;
			case 4 : return (double)DataMgr.Instance.cash * 0.01;
			case 5 : return 10000;
			}
		}

		// CheckLottery yields only ranks 1 to 5, so this fallback serves other ranks passed in
		// directly.
		return 10000;
	}

	public void SetActiveFalseContents()
	{
		btn_buyLotteryWithCash.gameObject.SetActive(false);
		btn_buyLotteryWithMana.gameObject.SetActive(false);
		btn_soldOut.gameObject.SetActive(false);
		btn_checkLottery.gameObject.SetActive(false);
		btn_cashLotterySunday.gameObject.SetActive(false);
		btn_manaLotterySunday.gameObject.SetActive(false);
		btn_goNextPage.gameObject.SetActive(false);
		
		image_rank.gameObject.SetActive(false);
	}

	public void finishedAds()
	{
		// A finished ad rolls with the ad-ticket odds, then advances the dialog.
		CheckLottery(false);
		SetCartoon();
	}
	public void failedAds()
	{
		// Jumps the dialog to its final stage, so the following SetCartoon shows the done line.
		curState = eTOWN_STATE.done;
		UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite,"<size=50>광고보기를 실패했습니다.</size>");
		SetCartoon();
	}
}
