/*
 * Runs the bank menu. The first BANK_MAX_NUM children are deposit buttons, one for each Bank
 * product in the town bank data. Each product can be bought once: its cost moves from cash into
 * the total deposit. Withdraw returns the deposit plus interest and resets every product. Entries
 * are counted, and the fifth entry plays a thief cartoon before the bank cartoon.
 */
using UnityEngine;
using UnityEngine.UI; 
using CodeStage.AntiCheat.ObscuredTypes; 

public class SceneTown_Bank : BaseUI {
	public Bank bank;

	private Button[] btn_Arr;
	private Button btn_withdraw;

	private Image image_titleUnder;
	private Text txt_totalDeposit;
	private Text txt_interestRate;
	private Page page;

	/// <summary>
	/// 0 means the deposit controls are hidden and the opening page has not been shown yet;
	/// SetCartoon sets it to 1.
	/// </summary>
	private int state;
	private int pressButtonIndex;

	private void OnEnable() {
		SetActiveButton(false);
		// Counted on every enable, so ShowMenu sees the current visit's number.
		DataMgr.Instance.town.dataBank.enterBankCount++;
	}

	public override void Init() {
		this.btn_Arr = new Button[DataMgr.Instance.town.dataBank.BANK_MAX_NUM];
		for(int i = 0 ; i < this.btn_Arr.Length; i++) {
			// Relies on the deposit buttons being the first children in hierarchy order.
			this.btn_Arr[i] = transform.GetChild(i).GetComponent<Button>();
		}

		this.image_titleUnder = transform.FindChild("image_titleUnder").GetComponent<Image>();

		this.btn_withdraw = this.image_titleUnder.transform.FindChild("btn_withdraw").GetComponent<Button>();
		this.txt_totalDeposit = this.image_titleUnder.transform.FindChild("txt_totalDeposit").GetComponent<Text>();
		this.txt_interestRate = this.image_titleUnder.transform.FindChild("txt_interestRate").GetComponent<Text>();

		this.btn_withdraw.GetComponent<Image>().color = Config.COLOR_ORANGE;

		SetActiveButton(false);
		SetText();
	}

	private void SetActiveButton(bool _check) {
		// 초기 Bank 비활성화 상태.
		this.state = 0;

		// btn_Arr is null until Init has run, so an enable before Init skips hiding the controls.
		if( this.btn_Arr != null ) {
			for(int i = 0 ; i < this.btn_Arr.Length; i++) {
				this.btn_Arr[i].gameObject.SetActive(_check);
			}

			this.image_titleUnder.gameObject.SetActive(_check);
			this.txt_interestRate.gameObject.SetActive(_check);
			this.txt_totalDeposit.gameObject.SetActive(_check);
		}
	}

	public override void SetText() {
		this.txt_totalDeposit.text = "총 저축액 : " + ConvertUnit.SetUnitForCash( DataMgr.Instance.town.dataBank.totalDeposit );
		this.txt_interestRate.text = "이자 : " + ConvertUnit.SetUnitForCash( DataMgr.Instance.town.dataBank.interestRate );
	}

	public void ShowMenu() {
		SetText();

		// Exact match, so the thief cartoon plays on the fifth entry only.
		if( ( int ) DataMgr.Instance.town.dataBank.enterBankCount == 5 ) {
			CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.townEventBankThief, 0);
		}

		SetCartoon();
	}

	public override void SetButton() {
		for(int i = 0 ; i < this.btn_Arr.Length ; i++) {
			int temp = i;
			btn_Arr[temp].onClick.AddListener( () => {
				this.pressButtonIndex = temp;
				AddTotalDeposit( this.pressButtonIndex ); 
				SetCartoon();
			});
		}

		this.btn_withdraw.onClick.AddListener( () => {
			this.pressButtonIndex = -1; // 없는 index.
			WithDrawCash();
		});
	}

	public void SetCartoon () {
		// Only state 0 does anything: the deposit buttons appear together with the bank's first
		// cartoon page. Later calls, such as those from the deposit buttons, change nothing.
		switch(state){
			case(0):
				this.page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.bank].pageList[0];
				SetActiveButton(true);
				this.state = 1;

				CartoonMgr.Instance.townCartoon.SetCartoonToTown(this.page);
			break;
		}
	}

	public void AddTotalDeposit(int _index) {
		// A product that is already bought is skipped and only the texts are refreshed.
		this.bank = DataMgr.Instance.town.dataBank.BankArr[_index];
		if( this.bank.trueCheck == false ) {
			if( DataMgr.Instance.cash >= bank.startCost) {
				this.bank.trueCheck = true;
				DataMgr.Instance.town.dataBank.totalDeposit += this.bank.startCost;

				DataMgr.Instance.cash -= this.bank.startCost;

				this.btn_Arr[_index].GetComponent<Image>().color = Config.COLOR_ORANGE; 

				// The deposit cartoon is chosen by the pressed button's index, so there must be
				// one cartoon per product.
				CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.townEventBankDeposit, this.pressButtonIndex);
			} else {
				UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.bank], "돈이 부족합니다");
			}
		}

		SetText();
		return;
	}

	// 전액 돈 찾기.
	private void WithDrawCash() {
		// Interest is paid out with the total deposit, then both are zeroed and every product can
		// be bought again.
		DataMgr.Instance.cash += DataMgr.Instance.town.dataBank.totalDeposit;
		DataMgr.Instance.cash += DataMgr.Instance.town.dataBank.interestRate;

		for( int i = 0 ; i < this.btn_Arr.Length ; i++ ) {
			DataMgr.Instance.town.dataBank.BankArr[i].trueCheck = false;
			this.btn_Arr[i].GetComponent<Image>().color = Config.COLOR_WHITE; 
		}

		DataMgr.Instance.town.dataBank.totalDeposit = 0;
		DataMgr.Instance.town.dataBank.interestRate = 0;

		SetText();
	}
}
