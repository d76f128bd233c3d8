/*
 * Runs the airport menu as a short story told through the shared town cartoon page. A state field
 * steps from enter, through four doing pages, to getItem and then done, and each call to
 * SetCartoon shows one step and moves the state on. The travel button pays the fare and starts the
 * doing pages, while the next-page button advances the rest. At getItem, GetNewWall draws a house
 * wall and may unlock it in the house data.
 */
using UnityEngine;
using UnityEngine.UI; 
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class SceneTown_Airport : BaseUI {
	private int pageIndex;
	private Button btn_travel;
	private Button btn_goNextPage;
	private Image image_travel;
	/// <summary>
	/// Story step shown by the next SetCartoon call; ShowMenu resets it to enter on every visit.
	/// </summary>
	private eTOWN_STATE curState;

	/// <summary>
	/// Fare checked against and taken from DataMgr cash in GoTravel.
	/// </summary>
	private readonly double travelCost = 1000000;

	private void OnEnable () {
		SetActiveFalseContents();	
	}

	public override void Init() {
		this.btn_travel = transform.FindChild("btn_travel").GetComponent<Button>();
		this.btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();
		this.image_travel = transform.FindChild("image_travel").GetComponent<Image>();
		SetActiveFalseContents();
	}

	public override void SetText() {
		// 사용 X.
	}

	public override void SetButton() {
		btn_travel.onClick.AddListener( () => {
			GoTravel();
		});

		btn_goNextPage.onClick.AddListener( () => {
			SetCartoon();
		});
	}

	public void ShowMenu() {
		this.curState = eTOWN_STATE.enter;
		SetCartoon();
	}

	public void SetCartoon() {
		SetActiveFalseContents();

		// The same first page of the airport cartoon is reused for every step; only its dialog
		// text is replaced before it is handed to the town cartoon.
		Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.airport].pageList[0];

		switch(this.curState) {
			case eTOWN_STATE.enter:
				this.pageIndex = 0;
				// Black tint for the travel image until GetNewWall sets a wall sprite and turns it
				// white.
				this.image_travel.color = new Color(0, 0, 0);
				this.btn_travel.gameObject.SetActive(true);
				page.dialog = "여행 갈 생각을 하니 벌써부터 마음이 설레인다.";
				this.curState = eTOWN_STATE.doing;
			break;
			case eTOWN_STATE.doing:
				this.btn_goNextPage.gameObject.SetActive(true);
				this.image_travel.gameObject.SetActive(true);
				// pageIndex counts the four sleep pages: presses 0 to 2 only change the text, and
				// page 3 switches to getItem so the following press draws the wall.
				switch(this.pageIndex) {
					case 0: page.dialog = "아함 졸리군 한숨 자볼까..."; break;
					case 1: page.dialog = "zzz....zzzz..."; break;
					case 2: page.dialog = "아함~ 잘잤다!"; break;
					case 3: page.dialog = "음? 여긴어디지....?"; this.curState = eTOWN_STATE.getItem;   break;
				} this.pageIndex++;
			break;
			case eTOWN_STATE.getItem:
				this.image_travel.gameObject.SetActive(true);
				this.btn_goNextPage.gameObject.SetActive(true);
				if( GetNewWall() == true ) {
					page.dialog = "멋지군! 사진을 찍어둬야지 (찰칵!)";
				} else {
					page.dialog = "멋진풍경인데 사진을 못찍어서 아쉬운걸~\n(배경을 얻지 못했다.)";
				}
				this.curState = eTOWN_STATE.done;
			break;
			case eTOWN_STATE.done:
				this.image_travel.gameObject.SetActive(true);
				page.dialog = "더이상 할일은 없겠지";
			break;
		}

		CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
	}

	/// <summary>
	/// On success the fare is removed and SetCartoon moves from doing page 0 onward; without enough
	/// cash the state stays at doing and the travel button stays visible.
	/// </summary>
	public void GoTravel() {
		if( DataMgr.Instance.cash >= this.travelCost ) {
			DataMgr.Instance.SubtractCash(this.travelCost);
			UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.airport], "비행기를 타고 여행지로 이동중입니다.");

			SetCartoon();
		} else {
			UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.airport], "돈이 부족합니다");
		}
	}

	// 여행에서 만날 수 있는 배경을 추가한다.
	// 배경은 여행에 갈 때 3/10의 확률로 아직 얻지 못한 배경을 1개 얻는다.
	// 배경은 여행에 갈 때마다 wall_max값내에서 랜덤으로 뽑는다.
	// 그래서 뽑힌 배경을 그림과 함께 보여주고
	// 얻지 못할 경우 아이템을 획득하지 못했다고 출력되게 만든다.
	public bool GetNewWall () {
		// Random.Range with ints excludes its upper bound, so rand runs from 1 to WALL_MAX - 1 and
		// wall 0 is never drawn.
		int rand = UnityEngine.Random.Range(1, DataMgr.Instance.town.dataHouse.WALL_MAX); // 배경 벽지 1 ~ 최대배경량

		image_travel.sprite = UIMgr.Instance.sceneTown.menuArr[(int)eTOWN_MENU.house].GetComponent<SceneTown_House>().wallSpriteArr[rand]; // 1단계 배경 보여주기.
		image_travel.color = Config.COLOR_WHITE;

		// rand2 is 0 to 9, so values 0, 1 and 2 give the 3 in 10 chance, and a wall that is
		// already open is never granted again.
		int rand2 = UnityEngine.Random.Range(0, 10);

		if( rand2 < 3 && DataMgr.Instance.town.dataHouse.isWallArr[rand] == eIS_WALL_STATE.Close ){
			UIMgr.Instance.popup.ShowDefaultPopup(image_travel.sprite, "<color=yellow>" + WallData.name[rand] + " 배경</color>을 얻었습니다.");
			DataMgr.Instance.town.dataHouse.isWallArr[rand] = eIS_WALL_STATE.Open;
			return true;
		}

		return false;
	}

	public void SetActiveFalseContents() {
		this.btn_travel.gameObject.SetActive(false);
		this.btn_goNextPage.gameObject.SetActive(false);
		this.image_travel.gameObject.SetActive(false);
	}
}
