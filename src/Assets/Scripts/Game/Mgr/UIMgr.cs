/*
 * Builds the UI at startup in code. Awake caches the top bar texts, finds scene objects by name or
 * child index, hides the menus, attaches their scripts, loads numbered sprites and creates the
 * EventSystem. Init is called later by GameMgr once data is loaded; it wires the popup, both
 * scenes, the bottom bar and the cartoon views, and adds a click sound to every button.
 * ChangeMenuState keeps a stack of earlier states, so closing an overlaid screen returns to the
 * one below. SetText redraws cash, mana and income.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

public class UIMgr : Singleton<UIMgr>
{
	public SceneMain sceneMain;
	public SceneTown sceneTown;
	public Popup popup;
	public BottomBar bottomBar;

	/// <summary>
	/// The current screen state; InputMgr reads it to ignore taps while a popup, cartoon or system
	/// screen is up.
	/// </summary>
	public eMENU_STATE menuState;
	/// <summary>
	/// The screen to return to when the current one closes; Option's close button passes it back to
	/// ChangeMenuState.
	/// </summary>
	public eMENU_STATE prevMenuState;
	// 겹쳐 연 화면(카드 위 카툰, 옵션 위 팝업)을 닫으면 그 아래 화면으로: 이전 상태들을 쌓아 둔다.
	Stack<eMENU_STATE> prevMenuStateStack = new Stack<eMENU_STATE>();

	// 상단바.
	Text txt_cash;
	Text txt_mana;
	Text txt_cashPerTab;
	Text txt_cashPerSeconds;

	// 씬 파일 대신: 찾기로 알 수 없는 컴포넌트, 인덱스와 이름으로 찾는 자식, 인스펙터 값.
	void Awake () {
		// Example: a 1080 by 1920 screen puts the canvas at (540, 960).
		transform.localPosition = new Vector3(Screen.width / 2f, Screen.height / 2f); // 캔버스의 중심은 화면의 중심.
		Transform topBar = transform.FindChild("topBar");
		txt_cash = topBar.FindChild("txt_cash").GetComponent<Text>();
		txt_mana = topBar.FindChild("txt_mana").GetComponent<Text>();
		txt_cashPerTab = topBar.FindChild("txt_cashPerTab").GetComponent<Text>();
		txt_cashPerSeconds = topBar.FindChild("txt_cashPerSeconds").GetComponent<Text>();

		ComposeSceneMain();
		ComposeSceneTown();
		// ComposeCard reads cartoonDataFileArr, so CartoonMgr.Init must have run before this
		// Awake.
		ComposeCard();

		// The debug object gets a DebugBtn whose begger field is the beggar menu's BtnBeggar,
		// which needs sceneMain composed above.
		transform.FindChild("debug").gameObject.AddComponent<DebugBtn>().begger =
			sceneMain.transform.FindChild("menuParent").GetChild((int)eMENU.beggar).FindChild("btn_beggar").GetComponent<BtnBeggar>();

		// Without an EventSystem, no UI button or drag handler such as Character receives pointer
		// events.
		GameObject eventSystem = new GameObject("EventSystem");
		eventSystem.AddComponent<EventSystem>();
		eventSystem.AddComponent<DragThreshold>();
	}

	void ComposeSceneMain () {
		// Inactive finds the child by name and hides it; ShowMain turns sceneMain on later.
		sceneMain = Inactive(transform, "sceneMain").AddComponent<SceneMain>();
		Transform gameScreenParent = sceneMain.transform.FindChild("gameScreenParent");
		sceneMain.fever = gameScreenParent.FindChild("feverParent").GetComponent<Fever>();
		sceneMain.fever.transform.FindChild("feverEffect").GetComponent<Text>().text = "X 1.2";
		// Each eITEM_BUFF value maps to the buff bar child with that index, and every bar starts
		// hidden.
		foreach (eITEM_BUFF buff in Enum.GetValues(typeof(eITEM_BUFF)))
			Inactive(gameScreenParent.FindChild("buffBarParent"), buff);
		sceneMain.manaSprite = Resources.Load<Sprite>("mana");
		// Sprites loads alba_0 up to alba_ followed by the count minus one.
		sceneMain.albaIconArr = Sprites("alba_", DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM);
		sceneMain.buttonSpriteArr = Sprites("button_", 2);

		Transform menuParent = sceneMain.transform.FindChild("menuParent");
		Transform mainMenu = menuParent.GetChild((int)eMENU.main);
		mainMenu.name = "main";
		foreach (string name in new string[] { "btn_main_Beggar", "btn_main_Alba", "btn_main_Wealth", "btn_main_Item", "btn_main_Town" })
			mainMenu.FindChild(name);
		sceneMain.btn_goMain = menuParent.FindChild("image_titleBar").FindChild("btn_goMain").GetComponent<Button>();

		// Menus are found by eMENU index, so the child order under menuParent must match the enum.
		Transform beggarMenu = Inactive(menuParent, eMENU.beggar).transform;
		beggarMenu.gameObject.AddComponent<SceneMain_Beggar>();
		beggarMenu.FindChild("btn_beggar").gameObject.AddComponent<BtnBeggar>().beggar = gameScreenParent.FindChild("beggar").GetComponent<Beggar>();
		beggarMenu.FindChild("btn_skill1").gameObject.AddComponent<Skill>().skillType = eSKILL.skill1;

		Inactive(menuParent, eMENU.alba).AddComponent<SceneMain_Alba>();

		GameObject wealthMenu = Inactive(menuParent, eMENU.wealth);
		Transform wealthMain = wealthMenu.transform.GetChild((int)eWEALTH.main);
		wealthMain.name = "main";
		string[] wealthTitleArr = { "수집품", "부동산", "건축물" };
		// The three titles go to the first three scrollMenu children in the same order as
		// DataWealth's type index: collection, real estate, building.
		for (int i = 0; i < wealthTitleArr.Length; i++)
			wealthMain.FindChild("scrollMenu").GetChild(i).GetComponent<Text>().text = wealthTitleArr[i];
		SceneMain_Wealth wealth = wealthMenu.AddComponent<SceneMain_Wealth>();
		wealth.btn_goMain = wealthMenu.transform.FindChild("topBar").FindChild("btn_goMain").GetComponent<Button>();
		wealth.btn_back = wealthMenu.transform.FindChild("topBar").FindChild("btn_back").GetComponent<Button>();
		// One sprite per wealth cell: 3 × 20 = 60, named wealth_0 to wealth_59.
		wealth.wealthSpriteArr = Sprites("wealth_", DataMgr.Instance.main.dataWealth.WEALTH_TPYE_NUM * DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM);

		GameObject itemMenu = Inactive(menuParent, eMENU.item);
		// The item menu gets the same top bar mana Text cached above.
		itemMenu.AddComponent<SceneMain_Item>().txt_mana = txt_mana;
		Inactive(menuParent, eMENU.town);
	}

	void ComposeSceneTown () {
		sceneTown = Inactive(transform, "sceneTown").AddComponent<SceneTown>();
		sceneTown.spriteArr = Sprites("town_", DataMgr.Instance.town.MENU_NUM);
		sceneTown.townTitleBarIcon = Sprites("townTitleBarIcon_", 2);
		sceneTown.menuLockSprite = Resources.Load<Sprite>("menuLock");
		sceneTown.menuDoneSprite = Resources.Load<Sprite>("menuDone");
		Inactive(sceneTown.transform, "menuSleep").AddComponent<SceneTown_Sleep>();

		Transform menuParent = sceneTown.transform.FindChild("menuParent");
		// Entry i is attached to child i, read as eTOWN_MENU i, so this list, the enum and the
		// child order must all line up.
		Type[] menuTypeArr = { typeof(SceneTown_House), typeof(SceneTown_Donate), typeof(SceneTown_TodayAcademy), typeof(SceneTown_TodayLottery),
			typeof(SceneTown_Fortune), typeof(SceneTown_Bank), typeof(SceneTown_PcCafe), typeof(SceneTown_Park), typeof(SceneTown_Airport),
			typeof(SceneTown_SuperMarket), typeof(SceneTown_Cafe), typeof(SceneTown_Theater), typeof(SceneTown_Hospital),
			typeof(SceneTown_MartialGym), typeof(SceneTown_Library) };
		// Only the 15 listed children get a script and are hidden.
		for (int i = 0; i < menuTypeArr.Length; i++)
			Inactive(menuParent, (eTOWN_MENU)i).AddComponent(menuTypeArr[i]);

		// GetComponent finds the script at once because AddComponent above attached it to this
		// child.
		SceneTown_House house = menuParent.GetChild((int)eTOWN_MENU.house).GetComponent<SceneTown_House>();
		house.beggarItemSpriteArr = Sprites("item_", BeggarItemData.name.Length);
		house.wallSpriteArr = Sprites("wall_", DataMgr.Instance.town.dataHouse.WALL_MAX);
		// 벽지 목록은 얻은 벽지만 켠다(CheckWallList).
		for (int i = 0; i < DataMgr.Instance.town.dataHouse.WALL_MAX; i++)
			Inactive(house.transform.FindChild("scroll_house").FindChild("wallParent"), (eWALL)i);
		// The donate sprites follow DONATE_MAX_NUM, the same six slots that DataDonate reads.
		menuParent.GetChild((int)eTOWN_MENU.donate).GetComponent<SceneTown_Donate>().spriteArr = Sprites("donate_", DataMgr.Instance.town.dataDonate.DONATE_MAX_NUM);
		menuParent.GetChild((int)eTOWN_MENU.todayAcademy).GetComponent<SceneTown_TodayAcademy>().fileArr = new TextAsset[] {
			Resources.Load<TextAsset>("TodayAcademy/gag"), Resources.Load<TextAsset>("TodayAcademy/wiseSaying"), Resources.Load<TextAsset>("TodayAcademy/conversation") };
		menuParent.GetChild((int)eTOWN_MENU.fortune).GetComponent<SceneTown_Fortune>().jsonFile = new TextAsset[] {
			Resources.Load<TextAsset>("Fortune/fortune"), Resources.Load<TextAsset>("Fortune/menu") };
		// 카페 음료 버튼 3개는 인덱스 0..2.
		menuParent.GetChild((int)eTOWN_MENU.cafe).GetChild(2);
		Transform martialGym = menuParent.GetChild((int)eTOWN_MENU.martialGym);
		martialGym.GetComponent<SceneTown_MartialGym>().animArr = new Animator[] {
			martialGym.FindChild("martialGymParent").FindChild("anim0").GetComponent<Animator>(),
			martialGym.FindChild("martialGymParent").FindChild("anim1").GetComponent<Animator>() };
	}

	void ComposeCard () {
		Card card = transform.FindChild("card").GetComponent<Card>();
		card.lockCard = Resources.Load<Sprite>("card_lock");
		card.introCard = Resources.Load<Sprite>("card_intro");
		card.albaCardArr = Sprites("card_alba_", CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.alba].cartoonList.Count);
		card.wealthCardArr = Sprites("card_wealth_", CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.wealth].cartoonList.Count);
		card.donateCardArr = Sprites("card_donate_", CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townDonate].cartoonList.Count);
		// The town card groups cover the eCARTOON values from townEventTodayAcademy up to, but not
		// including, townDonate; if those were 3 and 8, there would be 5 groups.
		card.townCardArr = new TownCard[eCARTOON.townDonate - eCARTOON.townEventTodayAcademy];
		for (int i = 0; i < card.townCardArr.Length; i++) {
			card.townCardArr[i] = new TownCard();
			// Group i reads the cartoon file at townEventTodayAcademy + i, so its sprite count
			// matches that file's cartoon count.
			card.townCardArr[i].spriteArr = Sprites("card_town" + i + "_", CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townEventTodayAcademy + i].cartoonList.Count);
		}
	}

	/// <summary>
	/// Hides the named child and returns it, so callers can add a component in one expression.
	/// </summary>
	GameObject Inactive (Transform _parent, string _name) {
		GameObject obj = _parent.FindChild(_name).gameObject;
		obj.SetActive(false);
		return obj;
	}

	GameObject Inactive (Transform _parent, Enum _index) {
		// Convert.ToInt32 turns any enum value into its number, so one overload serves eMENU,
		// eTOWN_MENU, eITEM_BUFF and eWALL.
		GameObject obj = _parent.GetChild(Convert.ToInt32(_index)).gameObject;
		obj.SetActive(false);
		return obj;
	}

	// 없는 그림은 빈 자리 표시.
	static Sprite[] Sprites (string _name, int _length) {
		// Resources.Load returns null for a missing name, so that slot stays null; a length of 0
		// gives an empty array.
		Sprite[] spriteArr = new Sprite[_length];
		for (int i = 0; i < _length; i++)
			spriteArr[i] = Resources.Load<Sprite>(_name + i);
		return spriteArr;
	}

	public void Init () {
		// The cartoon views are handed to CartoonMgr before their Init calls further down.
		CartoonMgr.Instance.popupCartoon = transform.FindChild("popupCartoon").GetComponent<PopupCartoon>();
		CartoonMgr.Instance.townCartoon = sceneTown.transform.FindChild("townCartoon").GetComponent<TownCartoon>();

		popup = transform.FindChild("popup").GetComponent<Popup>();
		popup.Init();
		popup.SetButton();
		sceneMain.Init();
		sceneTown.Init();
		bottomBar = transform.FindChild("bottomBar").GetComponent<BottomBar>();
		bottomBar.Init();
		CartoonMgr.Instance.popupCartoon.Init();
		CartoonMgr.Instance.townCartoon.Init();

		// The true argument includes buttons on inactive objects, which covers the menus hidden in
		// Awake; the click sound is added beside each button's own listeners.
		foreach (Button button in GetComponentsInChildren<Button>(true))
			button.onClick.AddListener(() => SoundMgr.Instance.PlayEffect(eEFFECT_SOUND.click));
		SetText();
	}

	public void ShowMain () {
		SoundMgr.Instance.PlayBg(eBG_SOUND.main);
		sceneMain.gameObject.SetActive(true);
	}

	public void ChangeMenuState (eMENU_STATE _menuState) {
		// Asking for the current state changes neither the stack nor prevMenuState.
		if (menuState == _menuState)
			return;
		// Trace: main to option pushes main (prev main); option to popup pushes option (prev
		// option); closing back to option pops it (prev main); option to main pops main, leaving
		// the stack empty, so prev becomes option.
		if (prevMenuStateStack.Count > 0 && prevMenuStateStack.Peek() == _menuState)
			prevMenuStateStack.Pop();
		else
			prevMenuStateStack.Push(menuState);
		prevMenuState = prevMenuStateStack.Count > 0 ? prevMenuStateStack.Peek() : menuState;
		menuState = _menuState;
	}

	public void SetText () {
		txt_cash.text = ConvertUnit.SetUnitForCash(DataMgr.Instance.cash);
		// Concatenating with string.Empty turns the int into text.
		txt_mana.text = string.Empty + DataMgr.Instance.mana;
		// The per-tab and per-second figures come through DataMgr, so they already include buffs,
		// fever and boosts.
		txt_cashPerTab.text = ConvertUnit.SetUnitForCash(DataMgr.Instance.GetTotalCashPerTab()) + "/클릭";
		txt_cashPerSeconds.text = ConvertUnit.SetUnitForCash(DataMgr.Instance.GetTotalCashPerSeconds()) + "/초";
	}
}
