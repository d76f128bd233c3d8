/*
 * Drives the town screen through GameTest's scripted Run commands (clicks on UI paths, debug
 * messages, waits, quit) and then checks the texts, colors and saved Data that result. OpenTown,
 * Enter, ToNight and NextDay build on each other. A test leaves the intro, may add cash with a
 * debug message and opens the town. Enter seeds UnityEngine.Random before each entry so the
 * enter-cartoon draw repeats. ToNight spends the day by entering every open menu not yet done.
 * Several tests reseed Random just before a draw, so the order of seeding and clicking matters.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The town screen, entering its menus, sleep, house, donate, academy, lottery, fortune and bank, as the player does.
public class TownTests : GameTest
{
	/// <summary>
	/// Paths are built by concatenation from the town root. Buttons holds the menu buttons under
	/// their eTOWN_MENU index, so Buttons + 4 is the same menu as isMenuDoneArr[4] and
	/// eTOWN_MENU.fortune.
	/// </summary>
	const string Town = "UIMgr/sceneTown/", Menu = Town + "menuParent/", Buttons = Menu + "15/", Sleep = Town + "menuSleep/";
	const string Date = Town + "titleBar/townDateBar/txt_townTotalDay", Title = Town + "menuTitleBar/txt_menuTitle";
	/// <summary>
	/// PopupYes, GoBack and Skip already carry the "click " verb, so they can go straight into Run
	/// beside other commands.
	/// </summary>
	const string PopupText = "UIMgr/popup/defaultPopup/txt", PopupYes = "click UIMgr/popup/defaultPopup/btn_yes";
	const string GoBack = "click " + Town + "menuTitleBar/btn_goBack", Cash = "UIMgr/topBar/txt_cash", Skip = "click UIMgr/popupCartoon/btn_skip";
	const string Stat = Menu + "house/scroll_house/beggarStatParent/", Walls = Menu + "house/scroll_house/wallParent/";
	const string TownButton = "UIMgr/sceneMain/menuParent/main/btn_main_Town", Lottery = Menu + "todayLottery/", Bank = Menu + "bank/";

	/// <summary>
	/// The debug message is sent after the intro but before the town opens, so added cash such as
	/// AddCash1Jo is in place before the first menu.
	/// </summary>
	void OpenTown(string debug = null)
	{
		SkipIntro();
		if (debug != null)
			Run("send UIMgr/debug " + debug);
		Run("click " + TownButton);
	}

	// Enters an open menu not done today; the seeded draw (72 of 100) shows its own screen, not an enter cartoon.
	void Enter(eTOWN_MENU menu)
	{
		// An active title bar means a menu is open; going back first returns to the button list,
		// so Enter can be called from inside another menu.
		if (Active(Town + "menuTitleBar"))
			Run(GoBack);
		// Reseeding right before the click makes the same draw happen on every call; the fortune
		// test seeds 1 instead to get the cartoon.
		UnityEngine.Random.InitState(0);
		Run("click " + Buttons + (int)menu, "click UIMgr/popup/enterMenu/btn_yes");
	}

	// Visits the open menus not done today, which takes the town past 20 h: it sleeps.
	void ToNight()
	{
		// Menus 2 to 8 are the ones open on day one; house (0) and donate (1) take no time, as the
		// donate entry at 10 h in the menu test shows. From 8 h, seven entries at two hours each
		// reach 22 h.
		for (int i = 2; i <= 8; i++)
			if (!Data.town.isMenuDoneArr[i])
				Enter((eTOWN_MENU)i);
		// Returning to the town list past 20 h is what brings up the sleep panel.
		Run(GoBack);
		Assert.True(Active(Sleep + "txt_sleepTime"));
	}

	/// <summary>
	/// Waking with mana costs one mana (5 to 4 in the sleep test), so a long run of NextDay calls
	/// needs extra mana.
	/// </summary>
	void NextDay() { ToNight(); Run("click " + Sleep + "btn_wakeUpWithMana"); }

	static Image ImageOf(string path) { return Engine.FindPath(path).GetComponent<Image>(); }

	[Fact]
	public void TownShowsDayManaAndMenusWithTheLastSixLockedAndGoesBackToMain()
	{
		SkipIntro();
		// The last printed sound starting with bg_ is the background music that the click switches
		// to.
		Assert.Equal("bg_town", Printed(Run("click " + TownButton), "sound").FindLast(clip => clip.StartsWith("bg_")));
		Assert.Equal("1일 <color=red>(월)</color> 오전 8시", Text(Date));
		Assert.Equal("5 개", Text(Town + "titleBar/txt_mana"));
		// Fifteen buttons: indices 9 and up start locked, with the lock sprite and the orange
		// color; 0 to 8 have neither.
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal(TownMenuData.name[i], Text(Buttons + i));
			Assert.Equal(i >= 9, ImageOf(Buttons + i + "/image_icon").sprite.name == "menuLock");
			Assert.Equal(i >= 9, ImageOf(Buttons + i).color.Equals(Config.COLOR_ORANGE));
		}
		Assert.Equal("bg_main", Printed(Run("click " + Town + "btn_goSceneMain"), "sound").FindLast(clip => clip.StartsWith("bg_")));
		Assert.False(Active(Town));
		Assert.True(Active(TownButton));
	}

	[Fact]
	public void TownIsRefusedWhileAnItemIsOn()
	{
		SkipIntro();
		Run("click UIMgr/sceneMain/menuParent/main/btn_main_Item", "click UIMgr/sceneMain/menuParent/3/manaItems/0",
			"click UIMgr/sceneMain/menuParent/image_titleBar/btn_goMain", "click " + TownButton);
		Assert.Equal("<size=50>아이템이나 스킬이 사용중입니다.</size>", Text(PopupText));
		Assert.False(Active(Town));
	}

	[Fact]
	public void AMenuAsksFirstTakesTwoHoursAndIsThenDoneWhileLockedOnesListTheirDonations()
	{
		OpenTown();
		// Clicking without confirming only opens the question; answering no leaves the menu state
		// on town.
		Run("click " + Buttons + "4");
		Assert.Equal("점집에 \n 입장하시겠습니까?", Text("UIMgr/popup/enterMenu/txt"));
		Run("click UIMgr/popup/enterMenu/btn_no");
		Assert.Equal(eMENU_STATE.town, UIMgr.Instance.menuState);

		UnityEngine.Random.InitState(1); // 24 of 100: the fortune's enter cartoon first
		Run("click " + Buttons + "4", "click UIMgr/popup/enterMenu/btn_yes");
		Assert.Equal("점집", Text(Title));
		// Entering costs two hours: 8 h becomes 10 h.
		Assert.Equal("1일 <color=red>(월)</color> 오전 10시", Text(Date));
		Assert.True(Engine.FindPath(Buttons + "4/image_done").activeSelf);
		Assert.Equal("허허, 자네 얼굴에 재물운이 가득하군.", Text(Town + "townCartoon/image_dialogArea/txt_dialog"));
		Run("click " + Town + "townCartoon/btn_next", "click " + Town + "townCartoon/btn_next");
		Assert.Equal("심심한데 운세나 한번...", Text(Town + "townCartoon/image_dialogArea/txt_dialog"));

		// A second visit on the same day is refused by a popup.
		Run(GoBack, "click " + Buttons + "4");
		Assert.Equal("오늘은 또 갈 필요는 없겠지.", Text(PopupText));
		// A locked button lists the donation levels that open it instead of asking to enter.
		Run(PopupYes, "click " + Buttons + "10");
		Assert.Equal("카페을/를 오픈하려면 \n동네 무료급식소 2레벨\n보육원 1레벨\n이 필요합니다.", Text("UIMgr/popup/lockMenu/txt"));
		// House and then donate are entered without the clock moving, so these two menus take no
		// time.
		Run("click UIMgr/popup/lockMenu/btn_yes", "click " + Buttons + "0", GoBack, "click " + Buttons + "1");
		Assert.Equal("기부", Text(Title));
		Assert.Equal("1일 <color=red>(월)</color> 오전 10시", Text(Date));
	}

	[Fact]
	public void PastEightInTheEveningTheTownSleepsAndWakingWithManaStartsTheNextDay()
	{
		OpenTown();
		ToNight();
		// The countdown starts at three minutes (the later test backdates startSleepTime by 180 s
		// to end it), so the pattern allows 03:00 or a first tick into 02:5x.
		Assert.Matches("^0(3:00|2:5[0-9])$", Text(Sleep + "txt_sleepTime"));
		Run("click " + Town + "btn_goSceneMain");
		// The main screen's town button shows the same countdown while the town sleeps.
		Assert.Equal(Text(Sleep + "txt_sleepTime"), Text(TownButton + "/txt_remainTime"));

		Run("click " + TownButton, "click " + Sleep + "btn_wakeUpWithMana");
		Assert.Equal("2일 <color=red>(화)</color> 오전 8시", Text(Date));
		// The new day costs one mana: 5 becomes 4, and the done marks are cleared.
		Assert.Equal("4 개", Text(Town + "titleBar/txt_mana"));
		Assert.False(Engine.FindPath(Buttons + "4/image_done").activeSelf);
		Assert.False(Active(Sleep));
	}

	[Fact]
	public void SleepWithoutManaNeedsAnAdOrTheTimeToRunOut()
	{
		OpenTown();
		// Removes all five starting mana, so waking with mana must fail.
		Data.SubtractMana(5);
		ToNight();
		Run("click " + Sleep + "btn_wakeUpWithMana");
		Assert.Equal("마나가 부족합니다.", Text(PopupText));
		// The refusal leaves the town asleep; the ad button then wakes it without mana.
		Assert.True(Data.town.dataSleep.isSleep);
		Run(PopupYes, "click " + Sleep + "btn_wakeUpWithAds");
		Assert.Equal("2일 <color=red>(화)</color> 오전 8시", Text(Date));

		ToNight();
		Run("click " + Town + "btn_goSceneMain");
		// Backdating the start by 180 s uses up the three-minute sleep, so the next update wakes
		// the town and hides the countdown.
		Data.town.dataSleep.startSleepTime = System.DateTime.Now.AddSeconds(-180);
		Run("wait 1");
		Assert.False(Active(TownButton + "/txt_remainTime"));
		Assert.Equal("3일 <color=red>(수)</color> 오전 8시", Text(Date));
		Run("tap 2"); // the main screen takes taps after waking
		// Two taps at one cash each give 2원 only if the main screen accepts taps again.
		Assert.Equal("2원", Text(Cash));
	}

	[Fact]
	public void HouseSpendsSparePointsOnBuffsResetsForManaAndListsItemsAndOwnedWalls()
	{
		OpenTown();
		// Item 5 gets a count of 2, which the item list shows later.
		Data.town.dataHouse.beggarItemArr[5].AddCount(2); // as a menu's item does
		Data.town.dataHouse.isWallArr[4] = eIS_WALL_STATE.Open; // as the airport does
		// Four adds (two tab, one seconds, one reward) take the spare points from 12 to 8, and the
		// buffs equal the points spent: 2, 1, 1.
		Run("click " + Buttons + "0", "click " + Stat + "tabBuffPoint/btn_add", "click " + Stat + "tabBuffPoint/btn_add",
			"click " + Stat + "secondsBuffPoint/btn_add", "click " + Stat + "rewardBuffPoint/btn_add");
		Assert.Equal(" 남은 포인트 수 : 8", Text(Stat + "extraPoint/Text"));
		Assert.Equal(new double[] { 2, 1, 1 }, new[] { Data.GetTabBuff(), Data.GetSecondsBuff(), Data.GetRewardBuff() });

		// Reset returns every point to spare (back to 12) and costs one mana (5 to 4).
		Run("click " + Stat + "btn_resetPoint");
		Assert.Equal(" 남은 포인트 수 : 12", Text(Stat + "extraPoint/Text"));
		Assert.Equal(0, Data.GetTabBuff());
		Assert.Equal(4, (int)Data.mana);

		Run("click " + Menu + "house/housePanel/btn_showItem");
		Assert.Equal("2", Text(Menu + "house/scroll_house/beggarItemParent/5/txt_count"));
		Run("click " + Menu + "house/housePanel/btn_showWall");
		// Of walls 0 to 12, only the default wall 0 and the opened wall 4 are listed.
		for (int i = 0; i < 13; i++)
			Assert.Equal(i == 0 || i == 4, Active(Walls + i));
		Run("click " + Walls + "4");
		Assert.Equal("wall_4", ImageOf("UIMgr/sceneMain/gameScreenParent/bg").sprite.name);
		// After quit and a fresh Start, the chosen wall is still the main background.
		Run("quit");
		Start();
		Assert.Equal("wall_4", ImageOf("UIMgr/sceneMain/gameScreenParent/bg").sprite.name);
	}

	[Fact]
	public void HouseRefusesWithoutPointsOrMana()
	{
		OpenTown();
		// With no points spent, reset is refused before any mana is taken.
		Run("click " + Buttons + "0", "click " + Stat + "btn_resetPoint");
		Assert.Equal("초기화할 포인트가 없습니다.", Text(PopupText));
		Run(PopupYes);
		// Spending the spare points before removing the mana lets the second reset reach the mana
		// check; the tab points stay in place after that refusal.
		for (int i = 0; i < 11; i++)
			Run("click " + Stat + "tabBuffPoint/btn_add");
		Assert.Equal(0, (int)Data.town.dataHouse.extraPoint);
		Data.SubtractMana(5);
		Run("click " + Stat + "btn_resetPoint");
		Assert.Equal("마나가 부족합니다.", Text(PopupText));
		Assert.Equal(10, (int)Data.town.dataHouse.tabBuffPoint);
	}

	[Fact]
	public void DonatingNeedsTheCashRaisesTheTotalAndOpensAMenuOnlyWhenAllItsDonationsAreMet()
	{
		OpenTown();
		// donate/1 is donateArr[0]: the child index is one above the array index.
		Run("click " + Buttons + "1", "click " + Menu + "donate/1");
		Assert.Equal("돈이 부족합니다", Text(PopupText));
		Assert.Equal(0, (int)Data.town.dataDonate.donateArr[0].level);

		Run(PopupYes, "send UIMgr/debug AddCash1Uk");
		// The cheapest donation turns gold once it is affordable; donate/6 stays white with the
		// 1e8 cash.
		Assert.Equal(Config.COLOR_GOLD, ImageOf(Menu + "donate/1").color);
		Assert.Equal(Config.COLOR_WHITE, ImageOf(Menu + "donate/6").color);
		// A first-level donation of 10만 takes 1e8 down to 9990만, adds to the total and plays the
		// donation cartoon before the unlock popup.
		Run("click " + Menu + "donate/1");
		Assert.Equal("Lv.1", Text(Menu + "donate/1/txt_level"));
		Assert.Equal("총 기부금액 : 10만원", Text(Menu + "donate/txt_totalDonate"));
		Assert.Equal("9990만원", Text(Cash));
		Assert.Equal("기부 1단계", Text("UIMgr/popupCartoon/image_title/txt_cartoonName"));
		Assert.Equal("슈퍼마켓이/가 오픈되었습니다.", Text("UIMgr/popup/unLockMenu/txt"));
		// The newly opened supermarket button turns lemon.
		Assert.Equal(Config.COLOR_LEMON, ImageOf(Buttons + "9").color);

		// A second donation on donate/1 raises that donation to level 2.
		Run(Skip, "click UIMgr/popup/unLockMenu/btn_yes", "click " + Menu + "donate/1", Skip);
		Assert.True(Data.town.isMenuLockArr[10]); // the cafe also needs 보육원 1
		Run("click " + Menu + "donate/2");
		Assert.Equal("카페이/가 오픈되었습니다.", Text("UIMgr/popup/unLockMenu/txt"));
		Assert.True(Data.town.isMenuLockArr[11]);
		Run(Skip, "click UIMgr/popup/unLockMenu/btn_yes", GoBack, "click " + Buttons + "9");
		Assert.Equal("슈퍼마켓에 \n 입장하시겠습니까?", Text("UIMgr/popup/enterMenu/txt"));
	}

	[Fact]
	public void AcademyGivesARandomQuestionAndAnswerAndWalksItsDialogue()
	{
		OpenTown();
		Enter(eTOWN_MENU.todayAcademy);
		Run("click " + Menu + "todayAcademy/btn_gag");
		Assert.Equal("가장 억울한 도형은?원통", Text(Menu + "todayAcademy/txt_question") + Text(Menu + "todayAcademy/txt_answer")); // the 5th, seeded
		// The cartoon data has three pages for this dialogue; the next button hides on the last
		// page.
		for (int page = 0; page < 3; page++)
		{
			Assert.Equal(CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[0].pageList[page].dialog,
				Text(Town + "townCartoon/image_dialogArea/txt_dialog"));
			Assert.Equal(page < 2, Active(Menu + "todayAcademy/btn_goNextPage"));
			Run("click " + Menu + "todayAcademy/btn_goNextPage");
		}
	}

	[Fact]
	public void LotteryTicketSellsOutUntilSundayWhoseCheckPaysThePrizeOnceAndMondaySellsAgain()
	{
		// 100 extra mana pays for the six NextDay wakes that follow.
		OpenTown("AddCash1Uk");
		Run("send UIMgr/debug AddMana100");
		Enter(eTOWN_MENU.todayLottery);
		Run("click " + Lottery + "btn_buyLotteryWithCash");
		Assert.StartsWith("행운 깡통을 구입했습니다.", Text(PopupText));
		Run(PopupYes);
		// The ticket bought on Monday leaves Tuesday's lottery sold out.
		NextDay();
		Enter(eTOWN_MENU.todayLottery);
		Assert.True(Active(Lottery + "btn_soldOut"));
		// Five more days go from day 2 to Sunday, day 7.
		for (int day = 0; day < 5; day++)
			NextDay();

		Enter(eTOWN_MENU.todayLottery);
		Assert.Equal("7일 <color=red>(일)</color> 오전 10시", Text(Date));
		UnityEngine.Random.InitState(0); // 145 of 200: the 3rd prize, 5% of the cash
		Run("click " + Lottery + "btn_checkLottery");
		Assert.Contains("3등에 당첨되었습니다.\n상금: <color=yellow>499만9500원</color>", Text(PopupText));
		Run(PopupYes);
		// The ticket cost 10,000 (1e8 down to 99,990,000), and 5% of 99,990,000 is 4,999,500, so
		// the cash ends at 99,990,000 × 1.05.
		Assert.Equal(99990000 * 1.05, (double)Data.cash, 3);
		Assert.False(Data.town.dataTodayLottery.isSoldOut); // checked: no second check on a later Sunday

		NextDay();
		Enter(eTOWN_MENU.todayLottery);
		Assert.Equal("8일 <color=red>(월)</color> 오전 10시", Text(Date));
		// On Monday the cash ticket can be bought again.
		Assert.True(Active(Lottery + "btn_buyLotteryWithCash"));
	}

	[Fact]
	public void LotteryAdTicketDrawsAtOnceAndACashTicketNeedsTheCash()
	{
		OpenTown();
		Enter(eTOWN_MENU.todayLottery);
		Run("click " + Lottery + "btn_buyLotteryWithCash");
		// The refused purchase does not mark the ticket sold out, so the mana ticket can still be
		// bought.
		Assert.Equal("돈이 부족합니다", Text(PopupText));
		Assert.False(Data.town.dataTodayLottery.isSoldOut);
		UnityEngine.Random.InitState(1); // 49 of 200: the 5th prize, 10,000
		// The mana ticket draws at once instead of waiting for Sunday.
		Run(PopupYes, "click " + Lottery + "btn_buyLotteryWithMana");
		Assert.StartsWith("<size=40><color=orange>5등 당첨!", Text(PopupText));
		Run(PopupYes);
		Assert.Equal("1만원", Text(Cash));
	}

	[Fact]
	public void FortuneSellsAFortuneAndALunchMenuForCash()
	{
		OpenTown();
		Enter(eTOWN_MENU.fortune);
		Run("click " + Menu + "fortune/btn_choiceMenu");
		Assert.Equal("돈이 부족합니다", Text(PopupText));
		// The fortune costs 50,000: 1e8 becomes 9995만.
		Run(PopupYes, "send UIMgr/debug AddCash1Uk", "click " + Menu + "fortune/btn_purchase");
		Assert.Equal("오늘의 운세", Text(Menu + "fortune/txt_title"));
		// The shown text must be contained in the fortune resource, since the pick is random.
		Assert.Contains(Text(Menu + "fortune/txt_dialog"), Resources.Load<TextAsset>("Fortune/fortune").text);
		Assert.Equal("9995만원", Text(Cash));
		// After a purchase the lunch-menu button is hidden for this visit.
		Assert.False(Active(Menu + "fortune/btn_choiceMenu"));

		// Clearing the done flag lets the fortune menu be entered again on the same day.
		Data.town.isMenuDoneArr[4] = false;
		Enter(eTOWN_MENU.fortune);
		Run("click " + Menu + "fortune/btn_choiceMenu");
		Assert.Equal("오늘 행운의 점심메뉴", Text(Menu + "fortune/txt_title"));
		Assert.Contains(Text(Menu + "fortune/txt_dialog"), Resources.Load<TextAsset>("Fortune/menu").text);
		// The lunch menu costs 100 more: 50,000 plus 100 off 1e8.
		Assert.Equal(1e8 - 50100, (double)Data.cash);
	}

	[Fact]
	public void BankTakesEachDepositOnceAddsInterestAndWithdrawsBoth()
	{
		OpenTown("AddCash1Jo");
		Enter(eTOWN_MENU.bank);
		Run("click " + Bank + "0");
		Assert.Equal("1억 저축", Text("UIMgr/popupCartoon/image_title/txt_cartoonName"));
		// The second click on deposit 0 adds nothing, so the total is 1억 plus deposit 1's 10억,
		// 11억, taken from the 1e12 cash.
		Run(Skip, "click " + Bank + "0", "click " + Bank + "1", Skip);
		Assert.Equal("총 저축액 : 11억원", Text(Bank + "image_titleUnder/txt_totalDeposit"));
		Assert.Equal(1e12 - 11e8, (double)Data.cash);
		// A taken deposit turns orange; after withdrawal it is white again.
		Assert.Equal(Config.COLOR_ORANGE, ImageOf(Bank + "1").color);

		Run("wait 10");
		// After ten seconds the interest is 11만, one ten-thousandth of the 11억 deposited.
		Assert.Equal("이자 : 11만원", Text(Bank + "image_titleUnder/txt_interestRate"));
		// Withdrawing returns both deposits and the interest: 1e12 + 11e4.
		Run("click " + Bank + "image_titleUnder/btn_withdraw");
		Assert.Equal(1e12 + 11e4, (double)Data.cash, 0);
		Assert.Equal(Config.COLOR_WHITE, ImageOf(Bank + "1").color);
	}

	[Fact]
	public void QuitAndASecondStartKeepABankDepositADonationLevelAndTheHousesSparePoints()
	{
		OpenTown("AddCash1Jo");
		Enter(eTOWN_MENU.bank);
		// One run of commands makes a 1억 deposit, a first donation and one house point, then
		// quits, so Start must reload all three.
		Run("click " + Bank + "0", Skip, GoBack, "click " + Buttons + "1", "click " + Menu + "donate/1", Skip, "click UIMgr/popup/unLockMenu/btn_yes",
			GoBack, "click " + Buttons + "0", "click " + Stat + "tabBuffPoint/btn_add", "quit");
		Start();
		Assert.Equal(1e8, (double)Data.town.dataBank.totalDeposit);
		// The bottom bar's house button opens the house directly, without going through the town.
		Run("click UIMgr/bottomBar/btn_house");
		Assert.Equal(" 남은 포인트 수 : 9", Text(Stat + "extraPoint/Text"));
		Run(GoBack, "click " + Buttons + "1");
		Assert.Equal("Lv.1", Text(Menu + "donate/1/txt_level"));
	}

	[Fact]
	public void BankThiefComesOnTheFifthVisitOnlyAndADepositNeedsTheCash()
	{
		OpenTown();
		// The done flag is cleared before each of six visits so the bank can be entered again on
		// the same day.
		for (int visit = 1; visit <= 6; visit++)
		{
			Data.town.isMenuDoneArr[5] = false;
			Enter(eTOWN_MENU.bank);
			Assert.Equal(visit == 5, Active("UIMgr/popupCartoon"));
			Run(Skip);
		}
		// Seeing the thief cartoon on the fifth visit unlocks its entry in CartoonMgr.
		Assert.True(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.townEventBankThief][0]);
		// Without the added cash the first deposit is refused and the total stays 0.
		Run("click " + Bank + "0");
		Assert.Equal("돈이 부족합니다", Text(PopupText));
		Assert.Equal(0, (double)Data.town.dataBank.totalDeposit);
	}
}
