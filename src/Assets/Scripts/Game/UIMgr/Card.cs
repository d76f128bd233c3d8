/*
 * Shows the cartoon card collection: Init finds every card button, sizing each group from the
 * cartoon data counts, then paints locked or unlocked sprites through CheckAllCardLock. SetButton
 * gives each card a handler that opens its cartoon only when it is unlocked, and the back button
 * restores the previous menu state. CheckAllCardLock reads the same unlock table and must run
 * after Init has filled the button arrays.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's inspector does not serialize jagged arrays, so each town row's sprites sit in one of
/// these wrappers.
/// </summary>
[System.Serializable]
public class TownCard{
	public Sprite[] spriteArr;
}

public class Card : MonoBehaviour {

	private Button btn_intro;
	private Button btn_goMain;
	private Button[] btn_albaArr;
	/// <summary>
	/// One row per wealth type; a card's cartoon index is its row times the row length plus its
	/// column.
	/// </summary>
	private Button[][] btn_wealthArr;
	private Button[]	btn_donateArr;
	/// <summary>
	/// One row per town menu from the academy event cartoon onward; row i maps to
	/// eCARTOON.townEventTodayAcademy + i.
	/// </summary>
	private Button[][] btn_townArr;

	public Sprite lockCard;
	public Sprite introCard;
	public Sprite[] albaCardArr;
	public Sprite[] wealthCardArr;
	public Sprite[] donateCardArr;
	public TownCard[] townCardArr;


	public void Init () {

		// Hidden until the card button on the bottom bar opens it.
		gameObject.SetActive(false);

		btn_goMain = transform.FindChild("topBar").FindChild("btn_goMain").GetComponent<Button>();
		btn_intro= transform.FindChild("scroll").FindChild("btn_intro").GetChild(0).GetComponent<Button>();

		btn_albaArr = new Button[CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.alba].cartoonList.Count];
		btn_wealthArr = new Button[DataMgr.Instance.main.dataWealth.WEALTH_TPYE_NUM][];
		btn_donateArr = new Button[CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townDonate].cartoonList.Count];
		btn_townArr = new Button[UIMgr.Instance.sceneTown.menuLength - 3][];



		InitButton(btn_albaArr, "btn_albaArr");
		InitButton(btn_donateArr, "btn_donateArr");

		for (int i = 0; i < btn_wealthArr.Length; i++) {
			btn_wealthArr[i] = new Button[DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM];

			for (int j = 0; j < btn_wealthArr[i].Length; j++) {
				// Rows sit at odd child indexes, so row 0 is child 1 and row 1 is child 3.
				btn_wealthArr[i][j] = transform.FindChild("scroll").FindChild("btn_wealthArr").GetChild(i * 2 + 1).GetChild(j).GetComponent<Button>();
				btn_wealthArr[i][j].gameObject.SetActive(true);

			}
		}

		for (int i = 0; i < btn_townArr.Length; i++) {
			// The button count of each town row comes from that row's cartoon list, so rows may
			// differ in length.
			btn_townArr[i] = new Button[CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townEventTodayAcademy + i].cartoonList.Count];
			for (int j = 0; j < btn_townArr[i].Length; j++) {
				btn_townArr[i][j] = transform.FindChild("scroll").FindChild("townCard").GetChild(i * 2 + 1).GetChild(j).GetComponent<Button>();
				btn_townArr[i][j].gameObject.SetActive(true);
			}
		}

		CheckAllCardLock();
	}


	private void InitButton(Button[] _array, string s){
		for (int i = 0; i < _array.Length; i++) {
			_array[i] = transform.FindChild("scroll").FindChild(s).GetChild(i).GetComponent<Button>();
			_array[i].gameObject.SetActive(true);
		}
	}

	public void SetButton(){
		btn_intro.onClick.AddListener(() => {
			if(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.intro][0]){
				CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.intro, 0);
			}
			
		});
		for (int i = 0; i < btn_albaArr.Length; i++) {
			// Copied per iteration because the lambda would otherwise capture the shared loop
			// variable and every button would use its final value.
			int tmp = i;
			btn_albaArr[tmp].onClick.AddListener(() => {
				if(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.alba][tmp]){
					CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.alba, tmp);
				}
				
			});
		}
		for (int i = 0; i < btn_wealthArr.Length; i++) {
			for (int j = 0; j < btn_wealthArr[i].Length; j++) {
				int tmpI = i;
				int tmpJ = j;
				btn_wealthArr[tmpI][tmpJ].onClick.AddListener(() => {
					// Flat index: with 5 buttons per row, row 1 column 2 is cartoon 7.
					if(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.wealth][tmpI * btn_wealthArr[tmpI].Length + tmpJ]){
						CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.wealth, tmpI * btn_wealthArr[tmpI].Length + tmpJ);
					}
					
				});
			}
		}
		for (int i = 0; i < btn_donateArr.Length; i++) {
			int tmp = i;
			btn_donateArr[tmp].onClick.AddListener(() => {
				if(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.townDonate][tmp]){
					CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.townDonate, tmp);
				}
				
			});
		}
		for (int i = 0; i < btn_townArr.Length; i++) {
			for (int j = 0; j < btn_townArr[i].Length; j++) {
				int tmpI = i;
				int tmpJ = j;
				btn_townArr[tmpI][tmpJ].onClick.AddListener(() => {
					if(CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.townEventTodayAcademy + tmpI][tmpJ]){
						CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.townEventTodayAcademy + tmpI, tmpJ);
					}
					
				});
			}
		}

		btn_goMain.onClick.AddListener(() => {
			// Returning to the previous state and hiding the panel also clears the input block
			// through SetActiveCard.
			UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
			SetActiveCard(false);
		});

	}


	public void CheckAllCardLock(){
		if(!CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.intro][0]){
			btn_intro.GetComponent<Image>().sprite = lockCard;
		} else {
			btn_intro.GetComponent<Image>().sprite = introCard;
		}

		CheckCardArray(btn_albaArr, eCARTOON.alba, albaCardArr);

		for (int i = 0; i < btn_wealthArr.Length; i++) {
			for (int j = 0; j < btn_wealthArr[i].Length; j++) {
				if(!CartoonMgr.Instance.isUnlockCartoonArr[(int)eCARTOON.wealth][btn_wealthArr[i].Length * i + j]){
					btn_wealthArr[i][j].GetComponent<Image>().sprite = lockCard;
				} else {
					btn_wealthArr[i][j].GetComponent<Image>().sprite = wealthCardArr[btn_wealthArr[i].Length * i + j];
				}
			}
		}

		CheckCardArray(btn_donateArr, eCARTOON.townDonate, donateCardArr);

		for (int i = 0; i < btn_townArr.Length; i++) {
			// townCardArr needs an entry per town row, each with at least as many sprites as that
			// row has buttons.
			CheckCardArray(btn_townArr[i], eCARTOON.townEventTodayAcademy + i, townCardArr[i].spriteArr);
		}
	}


	/// <summary>
	/// Card i uses unlock flag i of the given cartoon; locked cards show lockCard, unlocked ones
	/// show sprite i.
	/// </summary>
	public void CheckCardArray(Button[] array, eCARTOON _cartoon, Sprite[] _spriteArr){
		for (int i = 0; i < array.Length; i++) {
			if(!CartoonMgr.Instance.isUnlockCartoonArr[(int)_cartoon][i]){
				array[i].GetComponent<Image>().sprite = lockCard;
			} else {
				array[i].GetComponent<Image>().sprite = _spriteArr[i];
			}
		}
	}



	public void SetActiveCard(bool _active){
		// Input is blocked while the panel is open and released when it closes.
		InputMgr.Instance.blockInput = _active;
		gameObject.SetActive(_active);
	}
}
