using UnityEngine;

public class InputMgr : Singleton<InputMgr>
{
	public bool blockInput;
	public bool isMiniGame;

	// 게임화면 탭: 클릭당 돈, 피버 게이지.
	public void Execute () {
		// GetMouseButtonDown is true only on the press frame, so holding does not repeat taps.
		if (!Input.GetMouseButtonDown(0) || blockInput || isMiniGame || UIMgr.Instance.bottomBar.changePos.active)
			return;
		// 팝업, 카툰이 떠 있는 동안은 탭하지 않는다.
		switch (UIMgr.Instance.menuState) {
			case eMENU_STATE.popup:
			case eMENU_STATE.remainTimePopup:
			case eMENU_STATE.popupCartoon:
			case eMENU_STATE.system:
				return;
		}

		DataMgr.Instance.AddCashByCashPerTab();
		UIMgr.Instance.sceneMain.fever.AddFeverNumber();
		SoundMgr.Instance.PlayEffect(eEFFECT_SOUND.cash);
	}
}
