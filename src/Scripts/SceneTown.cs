/*
 * Drives the town screen: it finds its menu panels, buttons and labels in the child hierarchy,
 * shows one menu at a time and keeps the top bar in step with the day, time and mana held by
 * DataMgr. Init must run first, because every other method uses the arrays and references that
 * InitSceneTown fills. Clicks on the main buttons either show a popup or call ChangeMenu.
 * ChangeMenu hides every panel, sends the player to the sleep panel while sleeping, and otherwise
 * shows the chosen menu. Entering an ordinary menu costs town time, marks it done for the day and
 * may play a town event cartoon. CheckSleep compares the clock with hour 20, and GoSceneMain hands
 * control back to the main scene.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Each menu index doubles as an eTOWN_MENU value, a child index under menuParent, an index into
/// btn_mainArr, spriteArr and TownMenuData, and an index into the town's done and lock flag arrays,
/// so all of these must share one order.
/// </summary>
public class SceneTown : MonoBehaviour {
	// Init 변수
	public int menuLength;
	public GameObject[] menuArr;
	public eTOWN_MENU currentEnterMenu;
	public GameObject menuTitleBar;
	/// <summary>
	/// Panel shown in place of any menu except house while the town data says the player is asleep.
	/// </summary>
	GameObject menuSleep;

	// 상단UI.
	public  Text txt_townTotalDay;
	public Text txt_townCurrentDay;
	public Text txt_townCurrentTime;
	public Text txt_mana;
	public Text txt_menuTitle;
    public Button[] btn_mainArr;
	public Button btn_goSceneMain;
	public Button btn_goBack;
    public Image image_titleBarIcon;

	// 마을 메뉴 아이콘과 이름, 타이틀 바.
	public Sprite[] spriteArr;
	public Sprite[] townTitleBarIcon;
	public Sprite menuLockSprite;
	public Sprite menuDoneSprite;

	// 메뉴 진입 시 증가하는 시간.
	public const int ADD_TIME_VALUE = 2;

	// 스크롤.
	public ScrollRect menuScroll;

    /// <summary>
    /// Each time the town is shown again it returns to the main menu, then rechecks the hour so a
    /// late clock can switch to sleep.
    /// </summary>
    private void OnEnable() {
		ChangeMenu(eTOWN_MENU.main);

		CheckSleep();
		SetText();
	}

	public void Init() {

		InitSceneTown();
		SetText();
		SetButton();
		CheckSleep();
	}

	public void SetText() {
		// Combines the total day count, the weekday and the hour into one label; the weekday part
		// is wrapped in a red rich-text color tag.
		txt_townTotalDay.text = "" + DataMgr.Instance.town.townTotalDay + "일 <color=red>" + ConvertUnit.SetTownCurrentDay((int)DataMgr.Instance.town.townCurrentDay) + "</color> " + ConvertUnit.SetTownCurrentTime((int)DataMgr.Instance.town.townCurrentTime);
		txt_townCurrentDay.text = ConvertUnit.SetTownCurrentDay((int)DataMgr.Instance.town.townCurrentDay);
		txt_townCurrentTime.text = ConvertUnit.SetTownCurrentTime((int)DataMgr.Instance.town.townCurrentTime);
		txt_mana.text = "" + DataMgr.Instance.mana + " 개";
		// After the top bar, every menu panel and the sleep panel refresh their own texts through
		// BaseUI.
		this.menuSleep.GetComponent<BaseUI>().SetText();

		for ( int i = 0 ; i < this.menuLength ; i++ ){
			this.menuArr[i].GetComponent<BaseUI>().SetText();
		}
	}

	public void SetButton() {
		this.menuSleep.GetComponent<BaseUI>().SetButton();

		for ( int i = 0 ; i < this.menuLength ; i++ ){
			this.menuArr[i].GetComponent<BaseUI>().SetButton();
		}

		// 버튼 이벤트.
		for ( int i = 0 ; i < btn_mainArr.Length ; i++ ){
			// The index is copied into a local so each lambda captures its own value; capturing i
			// would give every button the loop's final value.
			int temp = i;
			this.btn_mainArr[temp].onClick.AddListener( () => {
				// The clicked button's index is cast straight to eTOWN_MENU, so the main buttons
				// must follow the enum order; currentEnterMenu is updated even when a popup then
				// blocks entry.
				currentEnterMenu = (eTOWN_MENU) temp;

				// The checks run in order: done today, then locked, then house and donate open at
				// once, and any other menu first asks for confirmation through a popup.
				if( DataMgr.Instance.town.isMenuDoneArr[temp] == true ) {
					UIMgr.Instance.popup.ShowDefaultPopup( menuDoneSprite, "오늘은 또 갈 필요는 없겠지." );	
				} else if( DataMgr.Instance.town.isMenuLockArr[temp] == true ) {
					UIMgr.Instance.popup.ShowPopupLockMenu();
				} else if( ( currentEnterMenu == eTOWN_MENU.house ) || ( currentEnterMenu == eTOWN_MENU.donate )) {
					ChangeMenu(currentEnterMenu);	
				} else {
					UIMgr.Instance.popup.ShowPopupEnterMenu();
				}
				
			});
		}
		
		// Leaving or going back rechecks the hour first, so time spent in a menu can start sleep
		// before the next screen is shown.
		this.btn_goSceneMain.onClick.AddListener( () => { 
			CheckSleep();
			GoSceneMain(); 
			CartoonMgr.Instance.CloseCartoon();
		});

		this.btn_goBack.onClick.AddListener( () => {
			CheckSleep();
			ChangeMenu(eTOWN_MENU.main); 
			CartoonMgr.Instance.CloseCartoon();
		});
	}

	public void InitSceneTown() {
		// One panel per enum name; the comment below states that the last child is the main menu,
		// and it keeps its scene name because TownMenuData.objectName is not applied to it.
		this.menuLength = Enum.GetNames(typeof(eTOWN_MENU)).Length;
		this.menuArr = new GameObject[this.menuLength];

		for( int i = 0 ; i < this.menuLength ; i++ ){
			this.menuArr[i] = transform.FindChild("menuParent").GetChild(i).gameObject;

			if( i != ( this.menuLength - 1 )) { // 마지막은 메인이다.
				this.menuArr[i].name = TownMenuData.objectName[i];
			} 
		}

		this.menuSleep = transform.FindChild("menuSleep").gameObject;
		this.menuSleep.GetComponent<BaseUI>().Init();

		// Main buttons are the first MENU_NUM children of the main menu panel, and each gets its
		// icon and label from the same index.
		this.btn_mainArr = new Button[DataMgr.Instance.town.MENU_NUM];
		
		for( int i = 0 ; i < this.btn_mainArr.Length ; i++ ){
			this.btn_mainArr[i] = this.menuArr[(int)eTOWN_MENU.main].transform.GetChild(i).GetComponent<Button>();
			this.btn_mainArr[i].transform.FindChild("image_icon").GetComponent<Image>().sprite = this.spriteArr[i];
			this.btn_mainArr[i].GetComponentInChildren<Text>().text = TownMenuData.name[i];
		}

		this.menuTitleBar = this.transform.FindChild("menuTitleBar").gameObject;
		this.btn_goBack = this.menuTitleBar.transform.FindChild("btn_goBack").GetComponent<Button>();

		this.btn_goSceneMain = transform.FindChild("btn_goSceneMain").GetComponent<Button>();
		this.txt_townTotalDay = transform.FindChild("titleBar").FindChild("townDateBar").FindChild("txt_townTotalDay").GetComponent<Text>();
		this.txt_townCurrentDay = transform.FindChild("titleBar").FindChild("townDateBar").FindChild("txt_townCurrentDay").GetComponent<Text>();
		this.txt_townCurrentTime = transform.FindChild("titleBar").FindChild("townDateBar").FindChild("txt_townCurrentTime").GetComponent<Text>();
		this.txt_mana = transform.FindChild("titleBar").FindChild("txt_mana").GetComponent<Text>();
		this.txt_menuTitle = this.menuTitleBar.transform.FindChild("txt_menuTitle").GetComponent<Text>();
		this.image_titleBarIcon = this.transform.FindChild("titleBar").FindChild("image_titleBarIcon").GetComponent<Image>();

        this.menuScroll = GetComponentInChildren<ScrollRect>();

		// 메뉴가 Default인 상황
		this.currentEnterMenu = eTOWN_MENU.main;
		for ( int i = 0 ; i < this.menuLength ; i++ ){
			this.menuArr[i].GetComponent<BaseUI>().Init();
		}

		// 완료된 메뉴 표시.
		for( int i = 1 ; i < this.menuLength - 1 ; i++ ) {
			this.btn_mainArr[i].transform.FindChild("image_done").gameObject.SetActive( DataMgr.Instance.town.isMenuDoneArr[i] );
		}
	}

	public void GoSceneMain () {
		// The PC cafe games are stopped before leaving so they do not keep running while the town
		// is hidden.
		if( this.currentEnterMenu == eTOWN_MENU.pcCafe ) {
			this.menuArr[(int)this.currentEnterMenu].GetComponent<SceneTown_PcCafe>().StopAllGame();
		}

		// The background music goes back to the fever track if fever is active in the main scene,
		// and to the normal track otherwise.
		if ( UIMgr.Instance.sceneMain.fever.isFever ) {
			SoundMgr.Instance.PlayBg(eBG_SOUND.fever);
		} else {
			SoundMgr.Instance.PlayBg(eBG_SOUND.main);	
		}

		this.gameObject.SetActive(false);
		UIMgr.Instance.bottomBar.gameObject.SetActive(true);
		UIMgr.Instance.sceneMain.gameObject.SetActive(true);
	}

	public void ChangeMenu(eTOWN_MENU _menu) {
		// All panels are hidden first so exactly one is visible afterwards; the PC cafe games are
		// stopped on every menu change, whichever menu was open.
		for ( int i = 0 ; i < this.menuArr.Length ; i++ ){
			this.menuArr[i].SetActive(false); // 모든 메뉴 비활성화.

			if( i == (int)eTOWN_MENU.pcCafe ) {   // PC Cafe 의 게임을 모두 정지.
				this.menuArr[i].GetComponent<SceneTown_PcCafe>().StopAllGame();
			}	
		}	
		
		this.menuSleep.SetActive(false);

		// While asleep only the house menu can still be opened; anything else shows the sleep
		// panel and returns early, skipping the menu state setup and the text refresh below.
		if( DataMgr.Instance.town.dataSleep.isSleep && _menu != eTOWN_MENU.house ) {
			// 수면중 이면서 취침메뉴가 아니면 SleepMenu로 변경.
			this.menuSleep.SetActive(true);
			this.btn_goSceneMain.gameObject.SetActive(true);
			UIMgr.Instance.ChangeMenuState(eMENU_STATE.sleep);
			return;
		} 

		this.menuArr[(int)_menu].SetActive(true);

		switch (_menu){
			case eTOWN_MENU.main: 
				SetChangeMenu(_menu, eMENU_STATE.town, false, false);
			break;
			case eTOWN_MENU.house: 
				SetChangeMenu(_menu, eMENU_STATE.town_menu, true, false);
			break;
			case eTOWN_MENU.donate:
				SetChangeMenu(_menu, eMENU_STATE.town_menu, true, true);
			break;
			// Only this branch costs time and marks the menu done; main, house and donate can be
			// reopened without using a visit.
			default:
				SetChangeMenu(_menu, eMENU_STATE.town_menu, true, false);

				this.AddTownTime();

				// 메뉴 완료 효과.
				this.SetActiveMenuDone((int)_menu);
				// 마을 진입 이벤트 보여주기.
				ShowTownEnterEvent(_menu);
			break;
		}	

		this.SetText();
	}

	/// <summary>
	/// A submenu shows the title bar, which holds the back button, and hides the button to the main
	/// scene; the main menu does the reverse.
	/// </summary>
	private void SetChangeMenu(eTOWN_MENU _menu, eMENU_STATE _menuState, bool _activeTitle, bool _scrollActive) {
		// eMENU_STATE 상태 전환.
		UIMgr.Instance.ChangeMenuState(_menuState);

		// 타이틀바 설정.
		this.menuTitleBar.SetActive(_activeTitle);
		if( _activeTitle ) {
			this.txt_menuTitle.text = TownMenuData.name[(int)_menu];
		}
		this.btn_goSceneMain.gameObject.SetActive(!_activeTitle);

		// 스크롤 범위 설정.
		this.menuScroll.enabled = _scrollActive;
		// Scrolling is only turned on for donate, and the ScrollRect is pointed at that panel so
		// its contents are what scrolls.
		if( _scrollActive ) {
			this.menuScroll.content = this.menuArr[(int)_menu].GetComponent<RectTransform>();
		}
	}

	/// <summary>
	/// Each visit advances the clock by ADD_TIME_VALUE hours, for example from 19 to 21, which puts
	/// the next CheckSleep over the limit.
	/// </summary>
	public void AddTownTime() {
		// 2시간 추가.
		DataMgr.Instance.town.townCurrentTime += ADD_TIME_VALUE;
		this.SetText();
	}

	public void CheckSleep() {
		// Sleep starts only once the hour is 21 or later; at exactly 20 the awake icon is kept.
		if( (int)DataMgr.Instance.town.townCurrentTime > 20 ) { // 20시가 넘으면 취침 상태.
			this.menuSleep.GetComponent<SceneTown_Sleep>().SetSleep();
		} else {
			ChangeTitleIconSetSleep(false);
		}

		this.SetText();
	}

	/// <summary>
	/// townTitleBarIcon[0] is the awake icon and [1] the sleeping one; the main scene's town icon
	/// and its remaining-time text are switched together with the town title bar.
	/// </summary>
	public void ChangeTitleIconSetSleep(bool isSleep) {
		if(isSleep) {
			this.image_titleBarIcon.sprite = townTitleBarIcon[1];
			UIMgr.Instance.sceneMain.image_townIcon.sprite = townTitleBarIcon[1];
			UIMgr.Instance.sceneMain.txt_remainTime.gameObject.SetActive(true);
		} else {
			this.image_titleBarIcon.sprite = townTitleBarIcon[0];
			UIMgr.Instance.sceneMain.image_townIcon.sprite = townTitleBarIcon[0];
			UIMgr.Instance.sceneMain.txt_remainTime.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// A locked button shows the lock sprite on orange; an open button gets its own icon on lemon,
	/// except that house and donate use their own colors.
	/// </summary>
	public void SetLock(int _menuIndex) {
		if( DataMgr.Instance.town.isMenuLockArr[_menuIndex] == true ) {
			this.btn_mainArr[_menuIndex].transform.FindChild("image_icon").GetComponent<Image>().sprite = menuLockSprite;
			this.btn_mainArr[_menuIndex].GetComponent<Image>().color = Config.COLOR_ORANGE;
		} else {
			this.btn_mainArr[_menuIndex].transform.FindChild("image_icon").GetComponent<Image>().sprite = this.spriteArr[_menuIndex];
			this.btn_mainArr[_menuIndex].GetComponent<Image>().color = Config.COLOR_LEMON;

			// 개별 메뉴 색을 따로 지정.
			if( _menuIndex == (int)eTOWN_MENU.house ) {
				this.btn_mainArr[_menuIndex].GetComponent<Image>().color = Config.COLOR_AVOCADO_GREEN;
			} else if( _menuIndex == (int)eTOWN_MENU.donate ) {
				this.btn_mainArr[_menuIndex].GetComponent<Image>().color = Config.COLOR_DONATE_BLUE;
			}
		}
	}

	/// <summary>
	/// Unlocking sets the flag, restores the icon on lemon and announces it with a popup; unlike
	/// SetLock it does not apply the house or donate colors.
	/// </summary>
	public void UnLock(int _menuIndex) {
		DataMgr.Instance.town.isMenuLockArr[_menuIndex] = false;
		this.btn_mainArr[_menuIndex].transform.FindChild("image_icon").GetComponent<Image>().sprite = this.spriteArr[_menuIndex];
		this.btn_mainArr[_menuIndex].GetComponent<Image>().color = Config.COLOR_LEMON;
		UIMgr.Instance.popup.ShowPopupUnLockMenu(_menuIndex);
	}

	/// <summary>
	/// There is an even chance of a random cartoon from the event file matched to the menu, or of
	/// the menu's own scene. The file is found by offset from townEventTodayAcademy, so menu value
	/// 2 maps to that file, value 3 to the next, and so on.
	/// </summary>
	public void ShowTownEnterEvent(eTOWN_MENU _menu){
		int rand = UnityEngine.Random.Range(0, 100);

		if( rand < 50 ) {
			rand = UnityEngine.Random.Range(0, CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townEventTodayAcademy + ((int)_menu-2)].cartoonList.Count);	

			CartoonMgr.Instance.townCartoon.ShowCartoon(eCARTOON.townEventTodayAcademy + ((int)_menu-2), rand);
		} else {
			CartoonMgr.Instance.townCartoon.CallTownShowMenu();
		}
	}

	public void SetActiveMenuDone(int _menuIndex) {
		this.btn_mainArr[_menuIndex].transform.FindChild("image_done").gameObject.SetActive( true );
		DataMgr.Instance.town.isMenuDoneArr[_menuIndex] = true;
	}

	/// <summary>
	/// Uses the same 1 to menuLength-2 range as the done markers in InitSceneTown, hiding each
	/// marker and clearing its flag.
	/// </summary>
	public void ResetAllMenuDone() {
		for( int i = 1 ; i < this.menuLength - 1 ; i++ ) {
			this.btn_mainArr[i].transform.FindChild("image_done").gameObject.SetActive( false );
			DataMgr.Instance.town.isMenuDoneArr[i] = false;
		}
	}
}
