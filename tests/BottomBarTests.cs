/*
 * Drives the running game through the bottom-bar buttons with the text commands a player issues
 * (click, tap, wait, send, quit), then checks the screen, DataMgr state and the printed sound and
 * game-service lines. Each test first skips the intro, so cash starts at 0 and one tap on the main
 * screen earns 1. Several tests tap while a card, option or popup screen is open and expect no
 * cash. They then close it and tap once more to see cash become 1. The cloud tests swap
 * CurrentCulture around save and load and put the old culture back afterwards.
 */
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The bottom bar and what hangs from it: cards, option (sound, cloud, achievements, leaderboard), sound, debug buttons, house.
public class BottomBarTests : GameTest
{
	/// <summary>
	/// Path prefixes and ready-made commands; Debug ends in a space so that a debug method name can
	/// be appended and sent to the debug object.
	/// </summary>
	const string Main = "UIMgr/sceneMain/menuParent/main/";
	const string Beggar = "UIMgr/sceneMain/menuParent/0/";
	const string GoMain = "click UIMgr/sceneMain/menuParent/image_titleBar/btn_goMain";
	const string Cards = "UIMgr/card/scroll/";
	const string Opt = "UIMgr/option/";
	const string Debug = "send UIMgr/debug ";
	const string CartoonName = "UIMgr/popupCartoon/image_title/txt_cartoonName";
	const string PopupText = "UIMgr/popup/defaultPopup/txt";

	// Sign-in and saved games are the stand-ins' static state: each test starts signed out, with no cloud copy.
	public BottomBarTests()
	{
		UM_GameServiceManager.Instance.Disconnect();
		GooglePlaySavedGamesManager.Instance.Snapshots.Clear();
	}

	/// <summary>
	/// Entries printed as "game service: …", in order, such as scores sent and boards shown.
	/// </summary>
	static List<string> GameService(string output) { return Printed(output, "game service"); }
	static Card Card { get { return UIMgr.Instance.bottomBar.card; } }
	static Sprite SpriteAt(string path) { return Engine.FindPath(path).GetComponent<Image>().sprite; }
	/// <summary>
	/// Name of the cartoon at the given index in that cartoon kind's data file, used to check which
	/// cartoon a card replays.
	/// </summary>
	static string Cartoon(eCARTOON cartoon, int index) { return CartoonMgr.Instance.cartoonDataFileArr[(int)cartoon].cartoonList[index].cartoonName; }

	[Fact]
	public void CardsShowSeenCartoonsReplayThemAndCloseBackToTheGame()
	{
		SkipIntro();
		Run("click UIMgr/bottomBar/btn_card", "tap");
		// The tap went to the card screen, so it earned nothing; the tap made after closing at the
		// end earns the 1.
		Assert.Equal(0, (double)Data.cash);
		Assert.Same(Card.introCard, SpriteAt(Cards + "btn_intro/0"));
		// Unseen cartoons show the lock sprite, and clicking one of them opens no cartoon.
		Assert.Same(Card.lockCard, SpriteAt(Cards + "btn_albaArr/0"));
		Assert.Same(Card.lockCard, SpriteAt(Cards + "btn_donateArr/0"));
		Assert.Same(Card.lockCard, SpriteAt(Cards + "townCard/1/0"));

		Run("click " + Cards + "btn_albaArr/0");
		Assert.False(Active("UIMgr/popupCartoon"));
		Run("click " + Cards + "btn_intro/0");
		Assert.Equal(Cartoon(eCARTOON.intro, 0), Text(CartoonName));
		// Skipping a replay returns to the card screen, not to the game.
		Run("click UIMgr/popupCartoon/btn_skip");
		Assert.True(Active("UIMgr/card"));

		Run("click UIMgr/card/topBar/btn_goMain", "tap");
		Assert.False(Active("UIMgr/card"));
		Assert.Equal(eMENU_STATE.main, UIMgr.Instance.menuState);
		Assert.Equal(1, (double)Data.cash);
	}

	[Fact]
	public void OptionSwitchesSoundForGoodAndSavesAndLoadsTheGameInTheCloud()
	{
		SkipIntro();
		// Switches both sounds off and then quits so the choice is saved; the restarted game
		// prints no sound lines at all, not even its background music.
		Run(Debug + "AddCash1Uk", "click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_bgSound", "click " + Opt + "btn_effectSound", "quit");
		Assert.Empty(Printed(Start(), "sound"));
		Run("click UIMgr/bottomBar/btn_option");
		Assert.Equal("배경음 OFF", Text(Opt + "btn_bgSound"));
		Assert.Equal("효과음 OFF", Text(Opt + "btn_effectSound"));
		string output = Run("click " + Opt + "btn_bgSound", "click " + Opt + "btn_effectSound");
		Assert.Equal("배경음 ON", Text(Opt + "btn_bgSound"));
		Assert.Equal("효과음 ON", Text(Opt + "btn_effectSound"));
		// Turning both back on is heard as one click effect and nothing else.
		Assert.Equal(new[] { "effect_click" }, Printed(output, "sound"));

		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = KoreanDates(); // saved on a phone set to Korean, loaded on one set otherwise
		// A signed-out cloud save signs in first and reports the cash, 1억 = 100000000, to
		// leaderboard1.
		Assert.Equal(new[] { "score new leaderboard1 100000000" }, GameService(Run("click " + Opt + "btn_cloudSave")));
		Assert.True(AccountMgr.Instance.isConnected);
		Assert.Equal("클라우드 저장됨", Text(PopupText));
		// The last-save time must be written out in full, ending in a digit, under the Korean date
		// format.
		Assert.Matches(@"^마지막 저장 : .+\d$", Text(Opt + "txt_cloud"));
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Adds 1조 after the save, so the load must bring back the saved 1억; the load also closes
		// the option screen without showing a cartoon.
		Run("click UIMgr/popup/defaultPopup/btn_yes", Debug + "AddCash1Jo", "click " + Opt + "btn_cloudLoad");
		CultureInfo.CurrentCulture = before;
		Assert.Equal("1억원", Text("UIMgr/topBar/txt_cash"));
		Assert.False(Active("UIMgr/option"));
		Assert.False(Active("UIMgr/popupCartoon"));

		Assert.Equal(new[] { "achievements shown", "leaderboards shown" },
			GameService(Run("click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_achievement", "click " + Opt + "btn_leaderBoard")));
		Run("click " + Opt + "btn_close", "tap");
		Assert.False(Active("UIMgr/option"));
		// The loaded 100000000 plus the one tap made after the option screen closed.
		Assert.Equal(100000001, (double)Data.cash);
	}

	// Everything that sounds: tap, town and back, a boost item, fever, both skills (each ready again after its cool time).
	List<string> PlayAll()
	{
		// The waits let the item and the fever end so the music returns to bg_main, and let skill1
		// run out before leaving the beggar menu.
		return Printed(Run("tap", "click " + Main + "btn_main_Town", "click UIMgr/sceneTown/btn_goSceneMain",
			"click " + Main + "btn_main_Item", "click UIMgr/sceneMain/menuParent/3/manaItems/0", "wait 10.1", GoMain, "tap 120", "wait 6",
			"click " + Main + "btn_main_Beggar", "click " + Beggar + "skillBar/btn_doSkill0", "click " + Beggar + "skillBar/btn_doSkill1", "wait 31", GoMain), "sound");
	}

	[Fact]
	public void MusicAndEffectsPlayWhereTheGameAsksAndNotWhileSwitchedOff()
	{
		// A fresh start plays only the main background music.
		Assert.Equal(new[] { "bg_main" }, Printed(Start(), "sound"));
		SkipIntro();
		// Levels both skills once with mana so that PlayAll can use them.
		Run("click " + Main + "btn_main_Beggar", "click " + Beggar + "btn_skill0", "click " + Beggar + "btn_skill1", GoMain);
		List<string> heard = PlayAll();
		// Background changes in order: town and back, the item and its end, fever and its end.
		Assert.Equal(new[] { "bg_town", "bg_main", "bg_item", "bg_main", "bg_fever", "bg_main" }, heard.FindAll(s => s.StartsWith("bg_")));
		Assert.Contains("effect_cash", heard);
		Assert.Contains("effect_click", heard);
		Assert.Contains("skill0", heard);
		Assert.Contains("skill1", heard);

		// With both sounds off, the 600 s wait lets skill0's ten-minute cooldown from the first
		// run end, so the silent run can use it again.
		Run("click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_bgSound", "click " + Opt + "btn_effectSound", "click " + Opt + "btn_close", "wait 600");
		Assert.Empty(PlayAll());
		// Mana is spent in the silent run as in the first, so the actions still ran although
		// nothing was heard.
		Assert.Equal(1, (int)Data.mana);
		// Both skills were used again in the silent run and are now cooling.
		Assert.True(Engine.FindPath(Beggar + "btn_skill0").GetComponent<Skill>().onSkillCool);
		Assert.True(Engine.FindPath(Beggar + "btn_skill1").GetComponent<Skill>().onSkillCool);
	}

	[Fact]
	public void DebugButtonsAddCashManaLevelsReloadTheCloudCopyAndReset()
	{
		SkipIntro();
		Run(Debug + "AddCash1Uk");
		Assert.Equal("1억원", Text("UIMgr/topBar/txt_cash"));
		Run(Debug + "AddCash1Jo", Debug + "AddMana100");
		Assert.Equal("1조1억원", Text("UIMgr/topBar/txt_cash"));
		Assert.Equal("105", Text("UIMgr/topBar/txt_mana"));
		Run(Debug + "BeggerLevelUP");
		Assert.Equal(2, (int)Data.main.dataBeggar.beggar.level);
		Run(Debug + "BeggerLevel100UP");
		Assert.Equal(102, (int)Data.main.dataBeggar.beggar.level);
		string cash = Text("UIMgr/topBar/txt_cash"), perTab = Text("UIMgr/topBar/txt_cashPerTab");

		UIMgr before = UIMgr.Instance;
		Run(Debug + "CloudeLoad");
		// Cloud load built a new UIMgr, yet level, cash and per-tap text come back as they were,
		// and no intro cartoon appears.
		Assert.NotSame(before, UIMgr.Instance);
		Assert.Equal(102, (int)Data.main.dataBeggar.beggar.level);
		Assert.Equal(cash, Text("UIMgr/topBar/txt_cash"));
		Assert.Equal(perTab, Text("UIMgr/topBar/txt_cashPerTab"));
		Assert.False(Active("UIMgr/popupCartoon"));

		// Reset returns to a fresh game: 0 cash, 5 mana, beggar level 1 and the intro cartoon
		// again.
		Run(Debug + "onClickeReset");
		Assert.Equal("0원", Text("UIMgr/topBar/txt_cash"));
		Assert.Equal("5", Text("UIMgr/topBar/txt_mana"));
		Assert.Equal(1, (int)Data.main.dataBeggar.beggar.level);
		Assert.True(Active("UIMgr/popupCartoon"));
	}

	[Fact]
	public void HouseButtonOpensTheTownHouse()
	{
		SkipIntro();
		// The house button goes to the town, so town music plays, and it opens the house menu with
		// the main scene and the bottom bar hidden.
		Assert.Contains("bg_town", Printed(Run("click UIMgr/bottomBar/btn_house"), "sound"));
		Assert.True(Active("UIMgr/sceneTown/menuParent/house"));
		Assert.False(Active("UIMgr/sceneMain"));
		Assert.False(Active("UIMgr/bottomBar"));
		Assert.Equal(TownMenuData.name[(int)eTOWN_MENU.house], Text("UIMgr/sceneTown/menuTitleBar/txt_menuTitle"));
		Assert.Equal(eMENU_STATE.town_menu, UIMgr.Instance.menuState);
	}

	[Fact]
	public void WealthCardOfTheSecondKindShowsAndReplaysItsOwnCartoon()
	{
		const string Wealth = "UIMgr/sceneMain/menuParent/2/";
		SkipIntro();
		// Buys a wealth entry with 1조, skips its cartoon, returns to the main screen and opens the
		// cards.
		Run(Debug + "AddCash1Jo", "click " + Main + "btn_main_Wealth", "click " + Wealth + "main/scrollMenu/1", "click " + Wealth + "1/2",
			"click UIMgr/popupCartoon/btn_skip", "click " + Wealth + "topBar/btn_goMain", "click UIMgr/bottomBar/btn_card");
		// The card at btn_wealthArr/3/0 uses wealthCardArr at index WEALTH_MAX_NUM, and its replay
		// shows the wealth cartoon of the same index, while btn_wealthArr/1/0 stays locked.
		int index = Data.main.dataWealth.WEALTH_MAX_NUM;
		Assert.Same(Card.wealthCardArr[index], SpriteAt(Cards + "btn_wealthArr/3/0"));
		Assert.Same(Card.lockCard, SpriteAt(Cards + "btn_wealthArr/1/0"));
		Run("click " + Cards + "btn_wealthArr/3/0");
		Assert.Equal(Cartoon(eCARTOON.wealth, index), Text(CartoonName));
	}

	[Fact]
	public void CloudLoadWithNothingSavedSaysSoAndCloseStillReturnsToTheGame()
	{
		SkipIntro();
		Run("click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_cloudLoad");
		// With nothing saved, the load shows the failure text in the default popup, not the system
		// popup, and leaves the option screen open.
		Assert.Equal("클라우드 실패", Text(PopupText));
		Assert.False(Active("UIMgr/popup/systemPopup"));
		Assert.True(Active("UIMgr/option"));

		// The tap under the option screen earns nothing; after closing it, a tap earns 1.
		Run("click UIMgr/popup/defaultPopup/btn_yes", "tap");
		Assert.Equal(0, (double)Data.cash);
		Run("click " + Opt + "btn_close", "tap");
		Assert.Equal(eMENU_STATE.main, UIMgr.Instance.menuState);
		Assert.Equal(1, (double)Data.cash);

		Application.platform = RuntimePlatform.IPhonePlayer; // an iPhone's fetch finds no save: nothing is loaded
		AccountMgr.Instance.Cloud = new Cloud();
		Run("click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_cloudLoad");
		// Cash stays at the 1 earned earlier.
		Assert.Equal(1, (double)Data.cash);
	}

	[Fact]
	public void SignedOutLeaderboardSignsInAndSendsTheCashOnceThenShowsDirectly()
	{
		SkipIntro();
		// Signed out, the leaderboard button signs in, sends the 1억 score and then shows the
		// boards.
		Assert.Equal(new[] { "score new leaderboard1 100000000", "leaderboards shown" },
			GameService(Run(Debug + "AddCash1Uk", "click UIMgr/bottomBar/btn_option", "click " + Opt + "btn_leaderBoard")));
		Assert.True(AccountMgr.Instance.isConnected);

		// Signed in, it shows the boards at once and sends no score, though cash has grown to 2억.
		Assert.Equal(new[] { "leaderboards shown", "achievements shown" },
			GameService(Run(Debug + "AddCash1Uk", "click " + Opt + "btn_leaderBoard", "click " + Opt + "btn_achievement")));
	}
}
