/*
 * Enters each town menu with its random draws seeded and checks its dialogue pages, costs,
 * counters and rewards. OpenTown skips the intro, can add 1조, and opens the town. Enter then
 * forces the menu to be unlocked and not done today, seeds UnityEngine.Random and confirms entry,
 * so a given seed gives a repeatable result. AssertItem checks rewards: exactly one item with
 * count 1 in the menu's range, and one more spare point. Paid menus are also run with no cash,
 * where nothing changes.
 */
using System;
using UnityEngine;
using Xunit;

// The town menus, entered from the town's main menu as the player does (draws seeded where one result is needed).
public class TownMenuTests : GameTest
{
	/// <summary>
	/// Path prefixes; adding an eTOWN_MENU value appends its name, which is the menu's object name.
	/// </summary>
	const string Town = "UIMgr/sceneTown/", Menu = Town + "menuParent/", Dialog = Town + "townCartoon/image_dialogArea/txt_dialog";
	const string PopupText = "UIMgr/popup/defaultPopup/txt", PopupYes = "click UIMgr/popup/defaultPopup/btn_yes";
	const string GoBack = "click " + Town + "menuTitleBar/btn_goBack";
	const string Game = Menu + "pcCafe/leagueOverwatchLegend/", Coupons = Menu + "cafe/couponParent/image_couponInfo/txt_currentRepeatNum";

	/// <summary>
	/// rich adds 1조 so that paid menus can be afforded.
	/// </summary>
	void OpenTown(bool rich = true)
	{
		SkipIntro();
		if (rich)
			Run("send UIMgr/debug AddCash1Jo");
		Run("click UIMgr/sceneMain/menuParent/main/btn_main_Town");
	}

	// Enters a menu (unlocked, not yet done today) with its draws seeded, past its enter cartoon.
	void Enter(eTOWN_MENU menu, int seed)
	{
		// Leaves an open menu first, so the town's menu list is on screen.
		if (Active(Town + "menuTitleBar"))
			Run(GoBack);
		// Forced open and not done, so a menu can be entered again within the same test.
		Data.town.isMenuLockArr[(int)menu] = false;
		Data.town.isMenuDoneArr[(int)menu] = false;
		// Seeded just before entering, so the menu's draws follow the seed.
		UnityEngine.Random.InitState(seed);
		// The town's menu buttons sit under 15/, numbered by eTOWN_MENU.
		Run("click " + Menu + "15/" + (int)menu, "click UIMgr/popup/enterMenu/btn_yes");
		// Some menus show no enter cartoon, so skip only when it is shown.
		if (Active(Town + "townCartoon/btn_skip"))
			Run("click " + Town + "townCartoon/btn_skip");
	}

	static string Click(eTOWN_MENU menu, string button)
	{
		// Builds the click command for a button inside the named menu's panel.
		return "click " + Menu + menu + "/" + button;
	}

	// The menu's item: its popup, count 1 in the house's item list, one more spare point.
	void AssertItem(int first, int max)
	{
		// Index of the first item with count 1, which must lie in first..first+max-1.
		int i = Array.FindIndex(Data.town.dataHouse.beggarItemArr, item => item.count == 1);
		Assert.InRange(i, first, first + max - 1);
		// One item gives one buff point, and the spare points go from 10 to 11.
		Assert.Equal(1, Data.town.dataHouse.GetTotalBuffPoint());
		Assert.Contains(BeggarItemData.name[i], Text(PopupText));
		Assert.Equal("1", Text(Menu + "house/scroll_house/beggarItemParent/" + i + "/txt_count"));
		Assert.Equal(11, (int)Data.town.dataHouse.extraPoint);
	}

	[Fact]
	public void PcCafeMiniGameCountsTapsAndEndsByItselfWithItsResult()
	{
		OpenTown();
		Enter(eTOWN_MENU.pcCafe, 1);
		Assert.Equal("오늘은 어떤 게임을 해볼까", Text(Dialog));
		// Starts a 10 s tap game; isMiniGame marks that input belongs to it.
		Run(Click(eTOWN_MENU.pcCafe, "btn_miniGame1"));
		Assert.True(InputMgr.Instance.isMiniGame);
		Assert.Equal("남은 시간 : 10초", Text(Game + "txt_time"));

		Run("tap 25");
		Assert.Equal("클릭 : 25번", Text(Game + "txt_clickCount"));
		// After 10 s the game ends by itself and shows the tap count.
		Run("wait 10");
		Assert.False(InputMgr.Instance.isMiniGame);
		Assert.Equal("남은 시간 : 0초", Text(Game + "txt_time"));
		Assert.True(Active(Game + "txt_result"));
		Assert.Equal("<size=50>25번 클릭!</size>", Text(Game + "txt_result"));
	}

	[Fact]
	public void LeavingThePcCafeStopsTheMiniGameAndTheMainScreenTakesTapsAgain()
	{
		OpenTown(false);
		Enter(eTOWN_MENU.pcCafe, 1);
		// Leaving during the game stops it: no result shows even after its 10 s would have passed.
		Run(Click(eTOWN_MENU.pcCafe, "btn_miniGame1"), "tap 3", GoBack);
		Assert.False(InputMgr.Instance.isMiniGame);
		Run("wait 11");
		Assert.False(Engine.FindPath(Game + "txt_result").activeSelf);

		// Back on the main screen, two taps earn 2, so taps are no longer held by the mini game.
		Run("click " + Town + "btn_goSceneMain", "tap 2");
		Assert.Equal("2원", Text("UIMgr/topBar/txt_cash"));
	}

	[Fact]
	public void ParkWalkShowsItsDialogueAndMayFindAParkItem()
	{
		OpenTown();
		Enter(eTOWN_MENU.park, 1);
		Assert.Equal("날씨도 좋은데 공원 산책이라도 해볼까\n어딘가 동전이라도 떨어져있을지도 몰라", Text(Dialog));
		Run(Click(eTOWN_MENU.park, "btn_doExercise"));
		Assert.Equal("날이 참 좋구나", Text(Dialog));
		Run(Click(eTOWN_MENU.park, "btn_goNextPage"));
		Assert.Equal("아싸", Text(Dialog));
		AssertItem(BeggarItemData.PARK_INDEX, BeggarItemData.PARK_MAX);
	}

	[Fact]
	public void AirportTripCostsAMillionWalksItsPagesAndBringsANewWallToTheHouse()
	{
		OpenTown();
		Enter(eTOWN_MENU.airport, 2);
		Run(Click(eTOWN_MENU.airport, "btn_travel"));
		// The trip costs 1,000,000.
		Assert.Equal(1e12 - 1e6, (double)Data.cash);
		Assert.Equal("비행기를 타고 여행지로 이동중입니다.", Text(PopupText));
		// Four pages on the way, then the arrival page.
		foreach (string line in new[] { "아함 졸리군 한숨 자볼까...", "zzz....zzzz...", "아함~ 잘잤다!", "음? 여긴어디지....?" })
		{
			Assert.Equal(line, Text(Dialog));
			Run(Click(eTOWN_MENU.airport, "btn_goNextPage"));
		}
		Assert.Equal("멋지군! 사진을 찍어둬야지 (찰칵!)", Text(Dialog));
		// The wall won is the first open one, and the popup names it.
		int wall = Array.IndexOf(Data.town.dataHouse.isWallArr, eIS_WALL_STATE.Open);
		Assert.Equal("<color=yellow>" + WallData.name[wall] + " 배경</color>을 얻었습니다.", Text(PopupText));

		string walls = Menu + "house/scroll_house/wallParent/";
		// In the house's wall list only that wall shows, not the next one.
		Run(GoBack, "click " + Menu + "15/0", "click " + Menu + "house/housePanel/btn_showWall");
		Assert.True(Active(walls + wall));
		Assert.False(Active(walls + (wall + 1)));
	}

	[Fact]
	public void AirportBringsNoWallWithoutLuckOrWhenItIsOwned()
	{
		OpenTown();
		// Seed 1 brings no wall by luck; the second pass draws a wall that is already owned.
		foreach (int seed in new[] { 1, 2 })
		{
			Data.town.dataHouse.isWallArr[5] = eIS_WALL_STATE.Open; // the wall that seed 2 draws, owned
			Enter(eTOWN_MENU.airport, seed);
			Run(Click(eTOWN_MENU.airport, "btn_travel"));
			for (int page = 0; page < 4; page++)
				Run(Click(eTOWN_MENU.airport, "btn_goNextPage"));
			Assert.Equal("멋진풍경인데 사진을 못찍어서 아쉬운걸~\n(배경을 얻지 못했다.)", Text(Dialog));
			Assert.Equal("비행기를 타고 여행지로 이동중입니다.", Text(PopupText));
		}
		// Only two walls are not closed, wall 5 among them, so neither trip opened a new one.
		Assert.Equal(2, Array.FindAll(Data.town.dataHouse.isWallArr, state => state != eIS_WALL_STATE.Close).Length);
	}

	[Fact]
	public void SupermarketFoodCostsItsPriceSaysItsLineAndMayGiveAnItem()
	{
		OpenTown();
		// Cash after the 1조, so the kimbob's 1000 is measured from here.
		double cash = Data.cash;
		Enter(eTOWN_MENU.superMarket, 9);
		Assert.Equal("오늘은 뭘 먹을까", Text(Dialog));
		Run(Click(eTOWN_MENU.superMarket, "btn_buyKimbob"));
		Assert.Equal(cash - 1000, (double)Data.cash);
		Assert.Equal("아싸", Text(Dialog));
		AssertItem(BeggarItemData.SUPERMARKET_INDEX, BeggarItemData.SUPERMARKET_MAX);
		Run(Click(eTOWN_MENU.superMarket, "btn_goNextPage"));
		Assert.Equal("쩝쩝...쩝쩝쩝....", Text(Dialog));
	}

	[Fact]
	public void CafeDrinkWalksItsPagesStampsACouponAndTheTenthGivesACafeItem()
	{
		OpenTown();
		Enter(eTOWN_MENU.cafe, 1);
		Assert.Equal("어서 오세요! 어떤 음료로 드릴까요?", Text(Dialog));
		// The first drink costs 10,000.
		Run(Click(eTOWN_MENU.cafe, "0"));
		Assert.Equal(1e12 - 1e4, (double)Data.cash);
		Assert.Equal("후루룩... 향이 좋군.", Text(Dialog));
		Run(Click(eTOWN_MENU.cafe, "btn_goNextPage"));
		Assert.Equal("역시 커피는 여유롭게 마셔야지.", Text(Dialog));
		Run(Click(eTOWN_MENU.cafe, "btn_goNextPage"));
		// Three pages finish the drink and stamp one coupon; the item button needs ten.
		Assert.Equal("1회", Text(Coupons));
		Assert.False(Active(Menu + "cafe/btn_getItem"));

		// At 9, one more drink makes 10, the item is given, and the count resets to 0.
		Data.town.cafeRepeatNum = 9;
		Enter(eTOWN_MENU.cafe, 1);
		Run(Click(eTOWN_MENU.cafe, "2"), Click(eTOWN_MENU.cafe, "btn_goNextPage"), Click(eTOWN_MENU.cafe, "btn_goNextPage"));
		Assert.Equal("10회", Text(Coupons));
		Run(Click(eTOWN_MENU.cafe, "btn_getItem"));
		AssertItem(BeggarItemData.CAFE_INDEX, BeggarItemData.CAFE_MAX);
		Assert.Equal(0, (int)Data.town.cafeRepeatNum);
		Assert.Equal("쿠폰 10개를 다 모으셨네요! 선물 받으세요.", Text(Dialog));
	}

	[Fact]
	public void CafeCouponsStopAtTen()
	{
		OpenTown();
		// At 10 a further drink adds no stamp, and the item stays on offer.
		Data.town.cafeRepeatNum = 10;
		Enter(eTOWN_MENU.cafe, 1);
		Run(Click(eTOWN_MENU.cafe, "1"), Click(eTOWN_MENU.cafe, "btn_goNextPage"), Click(eTOWN_MENU.cafe, "btn_goNextPage"));
		Assert.Equal("10회", Text(Coupons));
		Assert.Equal(10, (int)Data.town.cafeRepeatNum);
		Assert.True(Active(Menu + "cafe/btn_getItem"));
	}

	[Fact]
	public void TheaterMovieWalksItsPagesMayGiveAnItemAndItsAdGivesManaOnYes()
	{
		OpenTown();
		Enter(eTOWN_MENU.theater, 9);
		Run(Click(eTOWN_MENU.theater, "btn_showMovie"));
		// The movie costs 10,000.
		Assert.Equal(1e12 - 1e4, (double)Data.cash);
		foreach (string[] page in new[] { new[] { "시작", "재밌겠다 두근두근" }, new[] { "상영중", "쿨....쿨..." }, new[] { "끝", "아 잘잤다!" } })
		{
			Assert.Equal(page[0], Text(Menu + "theater/image_theater/txt_theater"));
			Assert.Equal(page[1], Text(Dialog));
			Run(Click(eTOWN_MENU.theater, "btn_goNextPage"));
		}
		Assert.Equal("아싸", Text(Dialog));
		AssertItem(BeggarItemData.THEATER_INDEX, BeggarItemData.THEATER_MAX);

		// With seed 1 the ad's mana is added only when the popup's yes is clicked: 5, then 6.
		Enter(eTOWN_MENU.theater, 1);
		Run(Click(eTOWN_MENU.theater, "btn_showAds"));
		Assert.Equal("<size=50>마나 1개획득</size>", Text(PopupText));
		Assert.Equal("더이상 할일은 없겠지", Text(Dialog));
		Assert.Equal(5, (int)Data.mana);
		Run(PopupYes, GoBack);
		Assert.Equal(6, (int)Data.mana);
	}

	[Fact]
	public void HospitalTreatmentCostsTenThousandWalksItsPagesAndMayGiveAnItem()
	{
		OpenTown();
		double cash = Data.cash;
		Enter(eTOWN_MENU.hospital, 9);
		Run(Click(eTOWN_MENU.hospital, "btn_hospital1"));
		// Treatment costs 10,000.
		Assert.Equal(cash - 1e4, (double)Data.cash);
		foreach (string line in new[] { "엉덩이 내미세요", "헉! 주..주사바늘이 너무 큰거 아닌가요?", "다 됐습니다!", "아야야..너무아프다..." })
		{
			Assert.Equal(line, Text(Dialog));
			Run(Click(eTOWN_MENU.hospital, "btn_goNextPage"));
		}
		Assert.Equal("아싸", Text(Dialog));
		AssertItem(BeggarItemData.HOSPITAL_INDEX, BeggarItemData.HOSPITAL_MAX);
	}

	[Fact]
	public void MartialGymPoseRaisesAttendanceAndTheTenthGivesAnItemAndResetsIt()
	{
		// Attendance line and times-left line.
		string attend = Menu + "martialGym/martialGymParent/txt_attendNum", remain = Menu + "martialGym/martialGymParent/txt_remainNum";
		OpenTown();
		Enter(eTOWN_MENU.martialGym, 1);
		// One pose gives one attendance, leaves 9 to go and plays its animation.
		Run(Click(eTOWN_MENU.martialGym, "btn_1"));
		Assert.Equal("태권도장 출석 1회", Text(attend));
		Assert.Equal("(9번만 더!)", Text(remain));
		Assert.True(Active(Menu + "martialGym/martialGymParent/anim1"));
		Assert.False(Active(Menu + "martialGym/btn_getItem"));

		// At 9, one pose makes 10: the times-left line empties and the item button appears; taking
		// the item resets attendance to 0.
		Data.town.martialGymAttendNum = 9;
		Enter(eTOWN_MENU.martialGym, 1);
		Run(Click(eTOWN_MENU.martialGym, "btn_0"));
		Assert.Equal("태권도장 출석 10회", Text(attend));
		Assert.Equal("", Text(remain));
		Run(Click(eTOWN_MENU.martialGym, "btn_getItem"));
		AssertItem(BeggarItemData.MATIALGYM_INDEX, BeggarItemData.MATIALGYM_MAX);
		Assert.Equal(0, (int)Data.town.martialGymAttendNum);

		// After the reset, attendance counts from 1 again.
		Enter(eTOWN_MENU.martialGym, 1);
		Run(Click(eTOWN_MENU.martialGym, "btn_0"));
		Assert.Equal("(9번만 더!)", Text(remain));
	}

	[Fact]
	public void LibraryReadingShowsARandomBookAndMayGiveALibraryItem()
	{
		OpenTown();
		Enter(eTOWN_MENU.library, 1);
		Run(Click(eTOWN_MENU.library, "btn_readBook"));
		// Index of the book title shown; its pages must be that book's pages.
		int book = Array.IndexOf(libraryData.name, Text(Menu + "library/image_library/txt_title"));
		Assert.InRange(book, 0, libraryData.BOOK_MAX - 1);
		Assert.Equal(libraryData.page1[book], Text(Menu + "library/image_library/txt_page1"));
		Assert.Equal(libraryData.page2[book], Text(Menu + "library/image_library/txt_page2"));
		Assert.Equal("음...그랬군...(끄덕끄덕)", Text(Dialog));
		Run(Click(eTOWN_MENU.library, "btn_goNextPage"));
		Assert.Equal("아싸", Text(Dialog));
		AssertItem(BeggarItemData.LIBRARY_INDEX, BeggarItemData.LIBRARY_MAX);
	}

	[Fact]
	public void ParkAndLibraryWithoutLuckGiveNoItem()
	{
		OpenTown();
		// Seed 3 draws nothing in both the park and the library, so there are no buff points and
		// spare points stay at 10.
		Enter(eTOWN_MENU.park, 3);
		Run(Click(eTOWN_MENU.park, "btn_doExercise"), Click(eTOWN_MENU.park, "btn_goNextPage"));
		Assert.Equal("더이상 할일은 없겠지", Text(Dialog));
		Enter(eTOWN_MENU.library, 3);
		Run(Click(eTOWN_MENU.library, "btn_readBook"), Click(eTOWN_MENU.library, "btn_goNextPage"));
		Assert.Equal("더이상 할일은 없겠지", Text(Dialog));
		Assert.Equal(0, Data.town.dataHouse.GetTotalBuffPoint());
		Assert.Equal(10, (int)Data.town.dataHouse.extraPoint);
	}

	[Fact]
	public void WithoutMoneyEachPaidMenuSaysSoAndGivesNothing()
	{
		// No cash: each paid button shows the shortage popup, keeps the dialogue and stays on
		// screen.
		OpenTown(false);
		var paid = new[] { Tuple.Create(eTOWN_MENU.airport, "btn_travel"), Tuple.Create(eTOWN_MENU.superMarket, "btn_buyKimbob"),
			Tuple.Create(eTOWN_MENU.cafe, "0"), Tuple.Create(eTOWN_MENU.theater, "btn_showMovie"), Tuple.Create(eTOWN_MENU.hospital, "btn_hospital1") };
		foreach (var menu in paid)
		{
			Enter(menu.Item1, 1);
			string dialog = Text(Dialog);
			Run(Click(menu.Item1, menu.Item2));
			Assert.Equal("돈이 부족합니다", Text(PopupText));
			Assert.Equal(dialog, Text(Dialog));
			Assert.True(Active(Menu + menu.Item1 + "/" + menu.Item2));
			Run(PopupYes);
		}
		// Nothing was paid and no coupon was stamped.
		Assert.Equal(0, (double)Data.cash);
		Assert.Equal(0, (int)Data.town.cafeRepeatNum);
	}
}
