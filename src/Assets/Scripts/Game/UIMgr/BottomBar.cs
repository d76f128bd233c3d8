/*
 * Builds the bottom menu bar: Init finds its buttons and the card and option panels, initializes
 * each, then calls SetButton to attach click handlers and have each panel wire its own buttons.
 * The card and option buttons open their panel and switch the menu state; the house button jumps
 * to the town's house menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomBar : MonoBehaviour {


	private Button btn_card;
	private Button btn_option;
	private Button btn_house;
	public ChangePosition changePos;
	public Card card;
	public Option option;


	public void Init () {
		btn_card = transform.FindChild("btn_card").GetComponent<Button>();
		btn_option = transform.FindChild("btn_option").GetComponent<Button>();
		btn_house = transform.FindChild("btn_house").GetComponent<Button>();
		changePos = transform.FindChild("btn_changePos").GetComponent<ChangePosition>();
		changePos.Init();
		// Card and option are found under the UI manager's transform, not under this bar.
		card = UIMgr.Instance.transform.FindChild("card").GetComponent<Card>();
		card.Init();
		option = UIMgr.Instance.transform.FindChild("option").GetComponent<Option>();
		option.Init();

		SetButton();

	}


	public void SetButton(){
		
		changePos.GetComponent<Button>().onClick.AddListener(() => {
			changePos.SetActiveTrue();
		});
		btn_card.onClick.AddListener(() => {
			card.CheckAllCardLock();
			
			card.SetActiveCard (true);
			UIMgr.Instance.ChangeMenuState(eMENU_STATE.card);
		});
		btn_option.onClick.AddListener(() => {
			option.SetActiveOption(true);
			UIMgr.Instance.ChangeMenuState(eMENU_STATE.option);
		});
		btn_house.onClick.AddListener(() => {
			UIMgr.Instance.sceneMain.ChangeMenu(eMENU.town);
			UIMgr.Instance.sceneTown.ChangeMenu(eTOWN_MENU.house);
		});

		changePos.SetButton();
		card.SetButton();
		option.SetButton();
	}

}
