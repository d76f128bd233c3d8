/*
 * Exercises the main screen's wealth, item, purchase and ad panels through GameTest's scripted
 * commands, checking cash, mana, colors and the wealth entries saved in Data.main.dataWealth. The
 * constructor skips the intro, so every test starts on the main screen. Click wraps Run and fails
 * the test if a path is not on screen, so a click that misses cannot go unnoticed. Wealth and
 * ListIcon read an entry and its list icon by type and index. A wealth panel child sits two above
 * its array index, so W + "0/2" is wealthArr[0][0] and W + "2/21" is wealthArr[2][19].
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Wealth, mana items, in-app purchase, ads for mana.
public class WealthItemTests : GameTest
{
	const string Menu = "UIMgr/sceneMain/menuParent/", W = Menu + "2/", I = Menu + "3/";
	const string Mana = "UIMgr/topBar/txt_mana", PopupText = "UIMgr/popup/defaultPopup/txt", Yes = "UIMgr/popup/defaultPopup/btn_yes";
	const string BuffBar = "UIMgr/sceneMain/gameScreenParent/buffBarParent/";

	public WealthItemTests()
	{
		SkipIntro();
	}

	// Clicks each path in turn; each must be on screen.
	string Click(params string[] paths)
	{
		// All clicks go to a single Run call, and its combined output is searched for the
		// not-on-screen message.
		string output = Run(paths.Select(path => "click " + path).ToArray());
		Assert.DoesNotContain("not on screen", output);
		return output;
	}

	static Wealth Wealth(int type, int num) { return Data.main.dataWealth.wealthArr[type][num]; }

	static Color ListIcon(int type, int num)
	{
		return Engine.FindPath(W + "main/scrollMenu/" + type + "/image_wealthList/" + num).GetComponent<Image>().color;
	}

	/// <summary>
	/// Opens the wealth list from the main menu, then the category with the given index.
	/// </summary>
	void OpenWealth(int type) { Click(Menu + "main/btn_main_Wealth", W + "main/scrollMenu/" + type); }

	void OpenItems() { Click(Menu + "main/btn_main_Item"); }

	[Fact]
	public void BuyingWealthSpendsItsPriceAndSellingReturnsItsCurrentPrice()
	{
		Run("send UIMgr/debug AddCash1Jo");
		OpenWealth(0);
		// An unowned entry's list icon is gray; it turns white once that entry is bought.
		Assert.Equal(Config.COLOR_GRAY, ListIcon(0, 0));
		// Buying wealthArr[0][0] costs its 1e6 price and plays its cartoon.
		Click(W + "0/2");
		Assert.Equal(1e12 - 1e6, (double)Data.cash);
		Assert.Equal("사장거지 우표", Text("UIMgr/popupCartoon/image_title/txt_cartoonName"));
		Click("UIMgr/popupCartoon/btn_skip");
		Assert.Equal("판 매", Text(W + "0/2/image_buy"));
		Assert.Equal("현재가:100만원", Text(W + "0/2/txt_currentCost"));
		Assert.Equal("수집품 총구매가 : 100만원", Text(W + "0/0"));

		// Thirty seconds let the owned price drift, and every label shows currentCost formatted by
		// SetUnitForCash.
		Run("wait 30");
		double price = Wealth(0, 0).currentCost;
		Assert.NotEqual(1e6, price);
		Assert.Equal("현재가:" + ConvertUnit.SetUnitForCash(price), Text(W + "0/2/txt_currentCost"));
		Assert.Equal("수집품 총자산 : " + ConvertUnit.SetUnitForCash(price), Text(W + "0/1"));
		Click(W + "topBar/btn_back");
		Assert.Equal(Config.COLOR_WHITE, ListIcon(0, 0));
		Assert.Equal("총구매가: 100만원", Text(W + "main/txt_totalStartWealth"));
		Assert.Equal("총자산: " + ConvertUnit.SetUnitForCash(price), Text(W + "main/txt_totalWealth"));

		Click(W + "main/scrollMenu/0");
		// The price is read again just before selling because it keeps moving; selling pays that
		// current price.
		price = Wealth(0, 0).currentCost;
		Click(W + "0/2");
		Assert.Equal(1e12 - 1e6 + price, (double)Data.cash);
		Assert.Equal("구 매", Text(W + "0/2/image_buy"));
		Assert.False(Active(W + "0/2/txt_currentCost"));
		Assert.Equal("수집품 총자산 : 0원", Text(W + "0/1"));
	}

	[Fact]
	public void WithoutEnoughCashNothingIsBought()
	{
		Run("send UIMgr/debug AddCash1Jo");
		OpenWealth(2);
		// This entry costs more than the 1e12 cash, so nothing changes. By the asserts here,
		// soldOut is the state of an unowned entry and notSoldOut of a bought one.
		Click(W + "2/21");
		Assert.Equal(1e12, (double)Data.cash);
		Assert.Equal(eWEALTH_STATE.soldOut, (int)Wealth(2, 19).state);
		Assert.False(Active("UIMgr/popupCartoon"));
		Assert.Equal("구 매", Text(W + "2/21/image_buy"));
		Assert.Equal("건축물 총구매가 : 0원", Text(W + "2/0"));
	}

	[Fact]
	public void SellAllSellsEveryOwnedWealthAndTheyStayOwnedAcrossARestart()
	{
		Run("send UIMgr/debug AddCash1Jo");
		OpenWealth(1);
		Click(W + "1/2", "UIMgr/popupCartoon/btn_skip");
		Click(W + "topBar/btn_back", W + "main/scrollMenu/2", W + "2/2", "UIMgr/popupCartoon/btn_skip");
		Run("wait 5", "quit");

		// Prices are read after the last wait and before Start, so the restart must keep both the
		// owned state and the drifted prices.
		double total = Wealth(1, 0).currentCost + Wealth(2, 0).currentCost;
		Start();
		Assert.Equal(eWEALTH_STATE.notSoldOut, (int)Wealth(2, 0).state);
		Assert.Equal(total, Wealth(1, 0).currentCost + Wealth(2, 0).currentCost);
		Click(Menu + "main/btn_main_Wealth");
		Assert.Equal("총구매가: 6001억원", Text(W + "main/txt_totalStartWealth"));
		Assert.Equal(Config.COLOR_WHITE, ListIcon(2, 0));

		double cash = Data.cash;
		total = Data.main.dataWealth.totalWealthCost;
		// Selling everything adds totalWealthCost to the cash (within one decimal) and resets both
		// totals and the icons.
		Click(W + "main/btn_sellAllWealth");
		Assert.Equal(cash + total, (double)Data.cash, 1);
		Assert.Equal("총자산: 0원", Text(W + "main/txt_totalWealth"));
		Assert.Equal("총구매가: 0원", Text(W + "main/txt_totalStartWealth"));
		Assert.Equal(Config.COLOR_GRAY, ListIcon(1, 0));
		Assert.Equal(Config.COLOR_GRAY, ListIcon(2, 0));
		Assert.Equal(0, Data.main.dataWealth.GetTotalWealthCost());
	}

	[Fact]
	public void OwnedPriceStaysBetweenItsPriceAndFiveTimesIt()
	{
		Run("send UIMgr/debug AddCash1Jo");
		OpenWealth(0);
		Click(W + "0/2", "UIMgr/popupCartoon/btn_skip", W + "0/3", "UIMgr/popupCartoon/btn_skip");
		// Setting wealthArr[0][1] to five times its 2e6 price starts it at the ceiling.
		Wealth(0, 1).currentCost = 5 * 2e6;
		bool atFloor = false, atCeiling = false;
		// Over sixty seconds each owned price must stay between its buy price and five times it,
		// and each bound must be reached at least once.
		for (int second = 0; second < 60; second++)
		{
			Run("wait 1");
			Assert.InRange((double)Wealth(0, 0).currentCost, 1e6, 5e6);
			Assert.InRange((double)Wealth(0, 1).currentCost, 2e6, 1e7);
			atFloor |= Wealth(0, 0).currentCost == 1e6;
			atCeiling |= Wealth(0, 1).currentCost == 1e7;
		}
		Assert.True(atFloor && atCeiling);
		Assert.Equal((double)Wealth(0, 0).currentCost + Wealth(0, 1).currentCost, Data.main.dataWealth.totalWealthCost);
		// The unowned wealthArr[0][2] keeps its 3e6 price.
		Assert.Equal(eWEALTH_STATE.soldOut, (int)Wealth(0, 2).state);
		Assert.Equal(3e6, (double)Wealth(0, 2).currentCost);
	}

	[Fact]
	public void BoostsSpendManaMultiplyTapsAndIncomeTwelveTimesForTenSeconds()
	{
		Run("send UIMgr/debug AddCash1Jo");
		// Hiring the first helper gives the 1 cash per second that the boost multiplies.
		Click(Menu + "main/btn_main_Alba", Menu + "1/0", "UIMgr/popupCartoon/btn_skip", Menu + "image_titleBar/btn_goMain");
		OpenItems();
		// Each boost costs two mana (5 to 3 to 1); with both on, taps and seconds pay 12.
		Click(I + "manaItems/0", I + "manaItems/1");
		Assert.Equal("1", Text(Mana));
		Assert.True(Active(BuffBar + "0") && Active(BuffBar + "1"));
		Assert.Equal("12원/클릭", Text("UIMgr/topBar/txt_cashPerTab"));
		Assert.Equal("12원/초", Text("UIMgr/topBar/txt_cashPerSeconds"));
		double cash = Data.cash;
		Run("tap 1");
		double boosted = Data.cash - cash;

		Run("wait 10");
		Assert.False(Active(BuffBar + "0") || Active(BuffBar + "1"));
		Assert.False(UIMgr.Instance.sceneMain.onItem);
		Assert.Equal("1원/클릭", Text("UIMgr/topBar/txt_cashPerTab"));
		Assert.Equal("1원/초", Text("UIMgr/topBar/txt_cashPerSeconds"));
		cash = Data.cash;
		Run("tap 1");
		// A boosted tap gains twelve times what an unboosted tap gains.
		Assert.Equal(12 * (Data.cash - cash), boosted, 2);
	}

	[Fact]
	public void BoostsRefuseWithoutManaWhileInUseAndDuringSkill1()
	{
		OpenItems();
		// The second use is refused while the item is on, and the mana stays at 3.
		Click(I + "manaItems/0", I + "manaItems/0");
		Assert.Equal("골드 뻥튀기 아이템이 \n이미 사용중입니다.", Text(PopupText));
		Assert.Equal("3", Text(Mana));
		// With one mana left the refusal is for mana, not for the item being on, so the mana check
		// comes first.
		Click(Yes, I + "manaItems/1", I + "manaItems/1");
		Assert.Equal("마나가 부족합니다.", Text(PopupText));
		Click(Yes, I + "manaItems/0");
		Assert.Equal("마나가 부족합니다.", Text(PopupText));
		Assert.Equal("1", Text(Mana));
		Run("send UIMgr/debug AddMana100");
		Click(Yes, I + "manaItems/1");
		Assert.Equal("골드 부스터 아이템이 \n이미 사용중입니다.", Text(PopupText));
		Assert.Equal("101", Text(Mana));

		Run("wait 10");
		// After the boosts run out, skill 1 is started; both items are then refused and no mana is
		// taken.
		Click(Yes, Menu + "image_titleBar/btn_goMain", Menu + "main/btn_main_Beggar", Menu + "0/btn_skill1", Menu + "0/skillBar/btn_doSkill1");
		Assert.True(UIMgr.Instance.sceneMain.onSkill);
		Click(Menu + "image_titleBar/btn_goMain");
		OpenItems();
		foreach (int item in new[] { 0, 1 })
		{
			Click(I + "manaItems/" + item);
			Assert.Equal("스킬이 사용중입니다", Text(PopupText));
			Click(Yes);
		}
		Assert.False(UIMgr.Instance.sceneMain.onItem);
		Assert.Equal("101", Text(Mana));
	}

	[Fact]
	public void InviteFacebookOnceEachAndRateOpensTheStore()
	{
		Run("send UIMgr/debug AddCash1Jo");
		OpenItems();
		// Item 2 pays 5000억 once: 1e12 becomes 1.5e12, and a second click shows no popup.
		Click(I + "manaItems/2");
		Assert.Equal("5000억원를 얻었습니다.", Text(PopupText));
		Assert.True(Active(I + "manaItems/2/buyAfter"));
		Click(Yes);
		Assert.Equal(1.5e12, (double)Data.cash);
		Click(I + "manaItems/2");
		Assert.False(Active("UIMgr/popup/defaultPopup"));
		Assert.Equal(1.5e12, (double)Data.cash);

		// Item 3 opens the configured URL and gives 10 mana the first time; later clicks open it
		// again but add nothing.
		Assert.Contains("OpenURL: " + Config.FACEBOOK_URL_KO, Click(I + "manaItems/3"));
		Assert.Equal("마나 10개를 얻었습니다.", Text(PopupText));
		Assert.Equal("15", Text(Mana));
		Assert.True(Active(I + "manaItems/3/buyAfter"));
		Click(Yes);
		Assert.Contains("OpenURL: " + Config.FACEBOOK_URL_KO, Click(I + "manaItems/3"));
		Assert.Equal("15", Text(Mana));
		Assert.Contains("OpenURL: " + Config.RATE_URL, Click(I + "manaItems/rateThisApp"));

		Run("quit");
		Start();
		OpenItems();
		// Both one-time rewards stay marked after a restart and still pay nothing.
		Assert.True(Active(I + "manaItems/2/buyAfter") && Active(I + "manaItems/3/buyAfter"));
		Click(I + "manaItems/3");
		Assert.Equal("15", Text(Mana));
	}

	[Fact]
	public void UnpaidPurchaseFailsAndAddsNoMana()
	{
		OpenItems();
		// The purchase shows a waiting popup, fails after the wait, keeps mana at 5 and records
		// "mana1" as the last product asked for.
		Click(I + "IAPItems/0");
		Assert.Equal("결제중입니다.", Text("UIMgr/popup/systemPopup/txt"));
		Run("wait 0.2");
		Assert.False(Active("UIMgr/popup/systemPopup"));
		Assert.Equal("결제에 실패했습니다.", Text(PopupText));
		Assert.Equal("5", Text(Mana));
		Assert.Equal("mana1", UM_InAppPurchaseManager.Client.Purchases.Last());
	}

	[Fact]
	public void APaidPurchaseAddsItsPacksMana()
	{
		OpenItems();
		// Makes the next purchase succeed: pack 1 adds 120 to the starting 5.
		UM_InAppPurchaseManager.SucceedNextPurchaseForTest();
		Click(I + "IAPItems/1");
		Run("wait 0.2");
		Assert.Equal("마나 120개를 얻었습니다. \n\n현재 마나 : 125개", Text(PopupText));
		Assert.Equal("125", Text(Mana));
	}

	[Fact]
	public void WatchingAnAdAddsOneMana()
	{
		OpenItems();
		// An ad adds one mana: 5 to 6.
		Click(I + "btn_showAds");
		Assert.Equal("<size=50>마나 1개획득</size>", Text(PopupText));
		Assert.Equal("6", Text(Mana));
	}

	[Fact]
	public void AdGivesNothingWhileAnItemOrSkillIsOn()
	{
		OpenItems();
		// With boost item 0 on (mana 5 to 3) the ad gives nothing and shows no popup.
		Click(I + "manaItems/0", I + "btn_showAds");
		Assert.False(Active("UIMgr/popup/defaultPopup"));
		Assert.Equal("3", Text(Mana));

		Run("wait 10");
		Click(Menu + "image_titleBar/btn_goMain", Menu + "main/btn_main_Beggar", Menu + "0/btn_skill1", Menu + "0/skillBar/btn_doSkill1",
			Menu + "image_titleBar/btn_goMain");
		OpenItems();
		Click(I + "btn_showAds");
		Assert.False(Active("UIMgr/popup/defaultPopup"));
		Assert.Equal("3", Text(Mana));
		// Thirty seconds later skill 1 is over, and the ad pays one mana: 3 to 4.
		Run("wait 30");
		Click(I + "btn_showAds");
		Assert.Equal("4", Text(Mana));
	}
}
