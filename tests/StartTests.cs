/*
 * Checks the first and second start, the cheat detector and the drag threshold, each on a fresh
 * game from GameTest.
 */
using System.Globalization;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StartTests : GameTest
{
	const string Cartoon = "UIMgr/popupCartoon/";

	[Fact]
	public void FirstStartShowsTopBarAndIntroThatPagesAndCloses()
	{
		Assert.Equal("0원", Text("UIMgr/topBar/txt_cash"));
		Assert.Equal("5", Text("UIMgr/topBar/txt_mana"));
		Assert.True(Active(Cartoon + "btn_next"));
		Assert.False(Active(Cartoon + "btn_back"));
		string first = Text(Cartoon + "image_dialogArea/txt_dialog");

		Run("click " + Cartoon + "btn_next");
		Assert.NotEqual(first, Text(Cartoon + "image_dialogArea/txt_dialog"));
		Assert.True(Active(Cartoon + "btn_back"));
		Run("click " + Cartoon + "btn_back");
		Assert.Equal(first, Text(Cartoon + "image_dialogArea/txt_dialog"));

		Run("click " + Cartoon + "btn_skip");
		Assert.False(Active("UIMgr/popupCartoon"));
		Assert.Equal(eMENU_STATE.main, UIMgr.Instance.menuState);
	}

	[Fact]
	public void QuitSavesAndSecondStartContinuesWithoutIntro()
	{
		SkipIntro();
		Run("send UIMgr/debug AddCash1Jo", "send UIMgr/debug AddMana100");
		CultureInfo before = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = KoreanDates(); // saved on a phone set to Korean, loaded on one set otherwise
		Run("quit");
		Assert.True(host.HasQuit);

		// Loads under invariant culture what was saved under the Korean date format; cash, mana
		// and the missing intro show that the save was read.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Start();
		CultureInfo.CurrentCulture = before;
		Assert.Equal("1조원", Text("UIMgr/topBar/txt_cash"));
		Assert.Equal("105", Text("UIMgr/topBar/txt_mana"));
		Assert.False(Active("UIMgr/popupCartoon"));
	}

	[Fact]
	public void ADetectedCheatQuitsTheGame()
	{
		// A reported speed hack makes the game quit.
		Assert.True(SpeedHackDetector.Detect());
		Assert.True(host.HasQuit);
	}

	[Fact]
	public void DragThresholdFollowsScreenDpi()
	{
		// Half a centimetre in pixels: dpi / 2.54 gives pixels per cm, so 254 dpi gives roughly
		// 50.
		Assert.Equal((int)(0.5f * Screen.dpi / 2.54f), Engine.FindPath("EventSystem").GetComponent<EventSystem>().pixelDragThreshold);
	}
}
