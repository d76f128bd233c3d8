/*
 * Plays the main screen through GameTest's command host and checks cash, mana, texts and positions
 * after each step. The offline-reward tests hire the first alba, quit, rewrite the saved endTime
 * through ObscuredPrefs and start again, so the game sees the chosen time away. The constructor
 * skips the intro, so each test starts with 0 cash and 1 cash per tap. Click fails the test when a
 * clicked object is not on screen, while Run fails only on logged errors.
 */
using System;
using System.Globalization;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main screen: offline reward, tap and fever, albas' income, beggar, skills, albas, positions.
public class MainTests : GameTest
{
	/// <summary>
	/// Path prefixes for the numbered menu panels and for the game screen's objects.
	/// </summary>
	const string Menu = "UIMgr/sceneMain/menuParent/", B = Menu + "0/", A = Menu + "1/", G = "UIMgr/sceneMain/gameScreenParent/";
	const string Cash = "UIMgr/topBar/txt_cash", PerTab = "UIMgr/topBar/txt_cashPerTab", PerSec = "UIMgr/topBar/txt_cashPerSeconds";
	const string PopupText = "UIMgr/popup/defaultPopup/txt", Remain = "UIMgr/popup/remainTimePopup/", Fever = G + "feverParent/feverEffect";
	const string Pos = "UIMgr/bottomBar/btn_changePos", GoMain = Menu + "image_titleBar/btn_goMain";

	public MainTests()
	{
		SkipIntro();
	}

	// Clicks each path in turn; each must be on screen.
	void Click(params string[] paths)
	{
		// Run does not fail on a click at a hidden object, because the host only prints "not on
		// screen", so the output is checked here.
		Assert.DoesNotContain("not on screen", Run(paths.Select(path => "click " + path).ToArray()));
	}

	static double CashNow { get { return Data.cash; } }
	static Alba Alba(int i) { return Data.main.dataAlba.albaArr[i]; }
	static Skill Skill(int i) { return Engine.FindPath(B + "btn_skill" + i).GetComponent<Skill>(); }
	/// <summary>
	/// Local position; the drag tests compare it with screen points minus the screen centre (540,
	/// 960).
	/// </summary>
	static Vector2 At(string path) { Vector3 p = Engine.FindPath(path).transform.localPosition; return new Vector2(p.x, p.y); }

	// Hires the first alba (1원/초, +0.1% buffs) with 1조 and closes its cartoon.
	void HireFirstAlba()
	{
		Run("send UIMgr/debug AddCash1Jo");
		Click(Menu + "main/btn_main_Alba", A + "0", "UIMgr/popupCartoon/btn_skip", GoMain);
	}

	// Quits (the game saves), moves the saved end time back, starts again.
	void RestartAfter(TimeSpan away)
	{
		Run("quit");
		// Written in invariant culture and saved to disk before Start, so the new host reads the
		// moved time.
		ObscuredPrefs.SetString("endTime", (DateTime.Now - away).ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.Save();
		Start();
	}

	[Fact]
	public void StartAfterAnHourOffersTheAlbasEarningsOnce()
	{
		HireFirstAlba();
		RestartAfter(TimeSpan.FromHours(1));
		// One alba earns 1 per second and its 0.1% buff makes that 1.001, so an hour away (3600 s)
		// offers 3603.6.
		double before = CashNow, away = Data.option.GetRemainValue(), reward = 1.001 * away;
		// A second or two may pass between the saved time and the read.
		Assert.InRange(away, 3600, 3602);
		Assert.True(Active(Remain));
		Assert.Contains("<color=yellow>" + ConvertUnit.SetUnitForCash(reward) + "</color>", Text(Remain + "txt"));
		// Taps under the reward popup earn nothing.
		Run("tap 3");
		Assert.Equal(before, CashNow);

		Click(Remain + "btn_yes");
		Assert.False(Active(Remain));
		Assert.Equal(before + reward, CashNow, 3);
		Assert.Equal(eMENU_STATE.main, UIMgr.Instance.menuState);
		// After yes the popup is gone, so the reward cannot be taken twice.
		Assert.Contains("not on screen", Run("click " + Remain + "btn_yes"));
	}

	[Fact]
	public void OfflineRewardIsCappedAtADayRaisedByTheRewardBuffAndNoneWithinAMinute()
	{
		HireFirstAlba();
		Run("quit");
		// Set while the game is quit, so the next start reads a 50% offline-reward buff.
		ObscuredPrefs.SetInt("rewardBuffPoint", 50);
		PlayerPrefs.Save();
		Start();
		Assert.False(Active(Remain));
		Assert.Equal("비접속보상 : +50%", Text(B + "btn_beggar/image_info/txt_LogoutBuff"));

		// Fifty seconds away offers no reward.
		RestartAfter(TimeSpan.FromSeconds(50));
		Assert.False(Active(Remain));
		RestartAfter(TimeSpan.FromHours(48));
		double before = CashNow;
		Click(Remain + "btn_yes");
		// 48 hours are capped at 86400 s: 1.001 × 86400 × 1.5 = 129729.6.
		Assert.Equal(before + 1.001 * 86400 * 1.5, CashNow, 3);
	}

	[Fact]
	public void TapsEarnTheShownCashPerTapAndFillFeverThatPaysOnePointTwoTimesForFiveSeconds()
	{
		Assert.Equal("1원/클릭", Text(PerTab));
		// Each tap plays one cash effect and earns 1.
		Assert.Equal(10, Printed(Run("tap 10"), "sound").Count(clip => clip.EndsWith("effect_cash")));
		Assert.Equal(10, CashNow);
		Assert.Equal("10원", Text(Cash));
		Assert.True(Engine.FindPath(G + "feverParent/feverBar/image_feverBar").GetComponent<Image>().fillAmount > 0);

		// Taps until fever starts, at most 200 times.
		for (int i = 0; i < 200 && !Active(Fever); i++)
			Run("tap");
		Assert.True(Active(Fever));
		Assert.Equal("X 1.2", Text(Fever));
		double before = CashNow;
		Run("tap 5");
		// Five taps at 1.2 each add 6.
		Assert.Equal(before + 5 * 1.2, CashNow, 6);
		// Fever is still on after 4 s but off by 4.8 s.
		Run("wait 4");
		Assert.True(Active(Fever));
		Run("wait 0.8");
		Assert.False(Active(Fever));
		before = CashNow;
		Run("tap 2");
		// After fever, taps earn 1 again.
		Assert.Equal(before + 2, CashNow, 6);
	}

	[Fact]
	public void TapsEarnNothingUnderTheIntroOrTheWealthMenu()
	{
		Start(); // nothing saved yet: the intro shows again
		Assert.True(Active("UIMgr/popupCartoon"));
		// Taps under the intro earn nothing.
		Run("tap 3");
		Assert.Equal(0, CashNow);
		SkipIntro();

		Click(Menu + "main/btn_main_Wealth");
		// Taps while the wealth menu is open earn nothing too.
		Run("tap 3");
		Assert.Equal(0, CashNow);
	}

	[Fact]
	public void AHiredAlbaEarnsItsCashPerSecondEachSecond()
	{
		HireFirstAlba();
		Assert.Equal("1원/초", Text(PerSec));
		// Ten seconds at 1.001 per second add 10.01.
		Assert.Equal(1.001, Data.GetTotalCashPerSeconds(), 9);
		double before = CashNow;
		Run("wait 10");
		Assert.Equal(10 * 1.001, CashNow - before, 3);
	}

	[Fact]
	public void BeggarLevelsUpOnlyWithEnoughCashAndKeepsItAfterRestart()
	{
		Click(Menu + "main/btn_main_Beggar");
		Image button = Engine.FindPath(B + "btn_beggar").GetComponent<Image>();
		// White while the next level is unaffordable: the click at 0 cash leaves level 1.
		Assert.Equal(Config.COLOR_WHITE, button.color);
		Click(B + "btn_beggar");
		Assert.Equal("Lv 1", Text(B + "btn_beggar/txt_level"));
		Assert.Equal(0, CashNow);

		Run("send UIMgr/debug AddCash1Uk");
		// Gold once cash covers the cost.
		Assert.Equal(Config.COLOR_GOLD, button.color);
		Click(B + "btn_beggar", B + "btn_beggar");
		// Level 2 costs 105 and level 3 costs 110; the next cost is shown as 116, and per tap
		// rises to 1.5.
		Assert.Equal(1e8 - 105 - 110, CashNow);
		Assert.Equal("Lv 3", Text(B + "btn_beggar/txt_level"));
		Assert.Equal("비용 116원", Text(B + "btn_beggar/image_buy/txt_cost"));
		Assert.Equal(1.5, Data.GetTotalCashPerTab(), 9);
		Run("tap 2");
		// Two taps at 1.5 add 3.
		Assert.Equal(1e8 - 215 + 3, CashNow, 6);

		// Level, per-tap cash and next cost survive quit and restart.
		Run("quit");
		Start();
		Assert.Equal(1.5, Data.GetTotalCashPerTab(), 9);
		Assert.Equal("Lv 3", Text(B + "btn_beggar/txt_level"));
		Assert.Equal(116, (double)Data.main.dataBeggar.beggar.currentCost);
	}

	[Fact]
	public void SkillsLevelWithManaPayAtOnceOrTapForThirtySecondsAndCoolDown()
	{
		Click(Menu + "main/btn_main_Beggar");
		// Unlocked by message, without meeting the normal condition.
		Run("send " + B + "btn_skill0 Unlock", "send " + B + "btn_skill1 Unlock");
		Assert.False(Active(B + "btn_skill0/image_lock"));
		Click(B + "btn_skill0");
		// Level 2 costs 1 of the 5 mana; level 3 is shown to cost 2.
		Assert.Equal("4", Text("UIMgr/topBar/txt_mana"));
		Assert.Equal("Lv 2", Text(B + "btn_skill0/txt_level"));
		Assert.Equal("2 개", Text(B + "btn_skill0/image_buy/txt_cost"));
		Assert.Equal("한방에 클릭당 골드 100배 획득", Text(B + "btn_skill0/txt_description"));

		Click(B + "skillBar/btn_doSkill0");
		// skill0 pays 100 times the 1 per tap at once, then cools for about ten minutes.
		Assert.Equal(100, CashNow, 6);
		Assert.StartsWith("09:5", Text(B + "skillBar/btn_doSkill0/txt_coolTime"));
		// A second use during the cooldown pays nothing.
		Click(B + "skillBar/btn_doSkill0");
		Assert.Equal(100, CashNow, 6);
		// Moving the cooldown start 595 s back leaves about 5 s; moving it 601 s back ends the
		// cooldown and hides the timer.
		Data.main.dataBeggar.skillStartCoolTime[0] = DateTime.Now.AddSeconds(-595);
		Run("wait 1");
		Assert.StartsWith("00:0", Text(B + "skillBar/btn_doSkill0/txt_coolTime"));
		Data.main.dataBeggar.skillStartCoolTime[0] = DateTime.Now.AddSeconds(-601);
		Run("wait 1");
		Assert.False(Active(B + "skillBar/btn_doSkill0/txt_coolTime"));

		// skill1 pays 2 per second: +20 after 10 s and +60 after 31 s, and then it ends.
		Click(B + "skillBar/btn_doSkill1");
		Run("wait 10");
		Assert.Equal(120, CashNow, 6);
		Run("wait 21");
		Assert.Equal(160, CashNow, 6);
		Assert.False(UIMgr.Instance.sceneMain.onSkill);
		// skill0's cooldown has ended, so it pays 100 again, reaching 260.
		Click(B + "skillBar/btn_doSkill0");
		Assert.Equal(260, CashNow, 6);
	}

	[Fact]
	public void SkillRefusesWithoutManaAtMaxLevelAndWhileAnItemIsOn()
	{
		Click(Menu + "main/btn_main_Beggar");
		Run("send " + B + "btn_skill0 Unlock");
		// Each level costs its current level in mana: 1, then 2; the third click needs 3 with only
		// 2 left and is refused.
		Click(B + "btn_skill0", B + "btn_skill0", B + "btn_skill0");
		Assert.Equal("마나가 부족합니다.", Text(PopupText));
		Assert.Equal(3, (int)Data.main.dataBeggar.skillLevel[0]);
		Assert.Equal(2, (int)Data.mana);
		// With the refusal popup up, taps earn nothing.
		Run("tap 3");
		Assert.Equal(0, CashNow);

		Run("send UIMgr/debug AddMana100", "send UIMgr/debug AddMana100");
		// With 202 mana, 17 more levels from 3 to 20 cost 3 + 4 + … + 19 = 187.
		Click(Enumerable.Repeat(B + "btn_skill0", 17).ToArray());
		Assert.Equal("Lv 20", Text(B + "btn_skill0/txt_level"));
		// At level 20 the next click is refused and costs nothing, leaving 15 mana.
		Click(B + "btn_skill0");
		Assert.Equal("스킬 레벨을 \n더 이상 올릴 수 없습니다.", Text(PopupText));
		Assert.Equal(202 - 187, (int)Data.mana);

		// Closes the popup, uses the first mana item and returns to the skills.
		Click("UIMgr/popup/defaultPopup/btn_yes", GoMain, Menu + "main/btn_main_Item", Menu + "3/manaItems/0", GoMain, Menu + "main/btn_main_Beggar");
		// While the item is on, the skill pays nothing and starts no cooldown.
		Click(B + "skillBar/btn_doSkill0");
		Assert.Equal("<size=50>아이템이 사용중입니다.</size>", Text(PopupText));
		Assert.Equal(0, CashNow);
		Assert.False(Skill(0).onSkillCool);
	}

	[Fact]
	public void AlbasHireLevelUnlockTheNextAndStopAtMax()
	{
		Run("send UIMgr/debug AddCash1Jo");
		Click(Menu + "main/btn_main_Alba", A + "1");
		// Clicking the locked second alba leaves it at -1 and spends nothing, and no alba shows on
		// the game screen.
		Assert.Equal(-1, (int)Alba(1).level);
		Assert.False(Active(G + "albaParent/0"));
		Assert.Equal(1e12, CashNow);
		Assert.Equal("편의점 알바 잠김\n(조건:전단지 10레벨)", Text(A + "1/image_lock/txt"));

		// The first click hires for 100 and shows the alba's cartoon; after skipping it, the next
		// click levels up for 110.
		Click(A + "0");
		Assert.Equal("알바 1", Text("UIMgr/popupCartoon/image_title/txt_cartoonName"));
		Click("UIMgr/popupCartoon/btn_skip", A + "0");
		Assert.False(Active("UIMgr/popupCartoon"));
		Assert.Equal(1e12 - 100 - 110, CashNow);
		Assert.True(Active(G + "albaParent/0"));
		// Eight more clicks reach level 10, which unlocks the second alba (level 0) and gives a 1%
		// tap buff.
		Click(Enumerable.Repeat(A + "0", 8).ToArray());
		Assert.Equal("Lv 10", Text(A + "0/txt_level"));
		Assert.Equal("10원/초", Text(A + "0/txt_currentCashPerSeconds"));
		Assert.Equal("비용259원", Text(A + "0/image_buy/txt_cost"));
		Assert.Equal("클릭 버프 : 1% / 초당 버프 : 1%", Text(A + "0/txt_buff"));
		Assert.Equal(1, Data.GetTabBuff(), 9);
		Assert.False(Active(A + "1/image_lock"));
		Assert.Equal(0, (int)Alba(1).level);

		// Ninety more clicks reach level 100; a click at max spends nothing, though income may
		// still raise cash.
		Click(Enumerable.Repeat(A + "0", 90).ToArray());
		Assert.Equal("Lv 100 (MAX)", Text(A + "0/txt_level"));
		double before = CashNow;
		Click(A + "0");
		Assert.True(CashNow >= before);
		Assert.Equal(100, (int)Alba(0).level);
	}

	[Fact]
	public void ChangePositionMovesSavesAndResetsWithNoTapIncomeWhileOn()
	{
		// Outside position mode a drag leaves the beggar at its default (0, -100).
		Run("drag " + G + "beggar 300 400");
		Assert.Equal(new Vector2(0, -100), At(G + "beggar"));
		Click(Pos);
		Assert.True(Active(Pos + "/panel"));
		Click(Menu + "main/btn_main_Beggar");
		// In position mode taps earn nothing; dragging to (840, 1360) puts the beggar at local
		// (300, 400), and the kids land at (100, 100).
		Run("tap 3", "drag " + G + "beggar 840 1360", "drag " + G + "kids 640 1060"); // screen points; the screen's centre is (540, 960)
		Assert.Equal(0, CashNow);
		Click(GoMain);
		Click(Pos + "/panel/btn_complete");
		Assert.False(Active(Pos + "/panel"));
		// After complete, taps earn again and drags no longer move anything.
		Run("tap 3", "drag " + G + "beggar 0 0");
		Assert.Equal(3, CashNow);
		Assert.Equal(new Vector2(300, 400), At(G + "beggar"));

		HireFirstAlba();
		Click(Pos);
		// The alba dragged to (740, 1160) lands at (200, 200); all positions are saved on quit and
		// restored on start.
		Run("drag " + G + "albaParent/0 740 1160", "quit");
		Start();
		Assert.Equal(new Vector2(300, 400), At(G + "beggar"));
		Assert.Equal(new Vector2(100, 100), At(G + "kids"));
		Assert.Equal(new Vector2(200, 200), At(G + "albaParent/0"));

		// Reset puts every object back at its default.
		Click(Pos, Pos + "/panel/btn_reset", Pos + "/panel/btn_complete");
		Assert.Equal(new Vector2(0, -100), At(G + "beggar"));
		Assert.Equal(new Vector2(0, 267.5f), At(G + "kids"));
		Assert.Equal(new Vector2(0, 0), At(G + "albaParent/0"));
	}
}
