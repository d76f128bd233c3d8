using UnityEngine;

public class InputMgr : Singleton<InputMgr>
{
	public bool blockInput;
	public bool isMiniGame;

	// 게임화면 탭: 클릭당 돈, 피버 게이지.
	public void Execute () {
		if (!Input.GetMouseButtonDown(0) || blockInput || isMiniGame)
			return;
		if (UIMgr.Instance.menuState != eMENU_STATE.main && UIMgr.Instance.menuState != eMENU_STATE.main_menu)
			return;

		DataMgr.Instance.AddCashByCashPerTab();
		UIMgr.Instance.sceneMain.fever.AddFeverNumber();
		SoundMgr.Instance.PlayEffect(eEFFECT_SOUND.cash);
	}
}
