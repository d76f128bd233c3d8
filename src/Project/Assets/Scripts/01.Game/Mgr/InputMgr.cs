using UnityEngine;

public class InputMgr : Singleton<InputMgr>
{
	public bool blockInput;
	public bool isMiniGame;

	// 게임화면 탭: 클릭당 돈, 피버 게이지.
	public void Execute () {
		if (!Input.GetMouseButtonDown(0) || blockInput || isMiniGame || UIMgr.Instance.bottomBar.changePos.active)
			return;
		// 위치 변경을 마쳐도(SetActiveFalse) 상태는 changePos로 남는다.
		// 메인 화면에서 잠이 끝나도(SceneTown_Sleep.WakeUp) 상태는 town이 된다; 마을 화면의 탭은 blockInput이 막는다.
		if (UIMgr.Instance.menuState != eMENU_STATE.main && UIMgr.Instance.menuState != eMENU_STATE.main_menu && UIMgr.Instance.menuState != eMENU_STATE.changePos && UIMgr.Instance.menuState != eMENU_STATE.town)
			return;

		DataMgr.Instance.AddCashByCashPerTab();
		UIMgr.Instance.sceneMain.fever.AddFeverNumber();
		SoundMgr.Instance.PlayEffect(eEFFECT_SOUND.cash);
	}
}
