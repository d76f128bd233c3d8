/*
 * Runs the reposition mode: Init finds and hides the panel, SetActiveTrue opens it once and blocks
 * input, the complete button closes it and releases input, and the reset button puts the beggar,
 * every alba and the kids back in place.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePosition : MonoBehaviour {

	private Button btn_complete;
	private Button btn_reset;
	public Transform panel;
	public bool active;


	public void Init () {
		panel = transform.FindChild("panel");
		btn_complete = panel.FindChild("btn_complete").GetComponent<Button>();
		btn_reset= panel.FindChild("btn_reset").GetComponent<Button>();
		panel.gameObject.SetActive(false);
	}

	public void SetButton(){
		btn_complete.onClick.AddListener(() => {
			SetActiveFalse();
		});
		btn_reset.onClick.AddListener(() => {
			ResetPosition();
		});
	}



	public void ResetPosition(){
		DataMgr.Instance.main.dataBeggar.beggar.ResetPosition();
		for (int i = 0; i < DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM; i++) {
			DataMgr.Instance.main.dataAlba.albaArr[i].ResetPosition();
			// Sibling order follows the array index, restoring hierarchy order before the sprite
			// order is updated.
			DataMgr.Instance.main.dataAlba.albaArr[i].transform.SetSiblingIndex(i);
			DataMgr.Instance.main.dataAlba.albaArr[i].ChangeSpriteOrder();
		}
		UIMgr.Instance.sceneMain.kids.ResetPosition();
	}


	
	public void SetActiveTrue(){
		// The active flag keeps a repeat click from changing the menu state again.
		if(!active){
			UIMgr.Instance.ChangeMenuState(eMENU_STATE.changePos);
			active = true;
			InputMgr.Instance.blockInput = true;
			panel.gameObject.SetActive(true);
		} 
	}
	public void SetActiveFalse(){
		active = false;
		InputMgr.Instance.blockInput = false;
		panel.gameObject.SetActive(false);
	}


}
