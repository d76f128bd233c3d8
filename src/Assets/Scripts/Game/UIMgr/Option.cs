/*
 * The option panel. Init caches its buttons and cloud text and hides the panel, so it must run
 * before SetButton adds the click handlers. Each sound toggle flips its flag in DataMgr's option
 * data, then relabels and reapplies mute at once. Cloud save and load run only after the game
 * service connects, through AccountMgr.LoginWithAction. Showing or hiding the panel also turns tap
 * input off or on.
 */
using UnityEngine;
using UnityEngine.UI;

public class Option : MonoBehaviour {

	private Button btn_bgSound;
	private Button btn_effectSound;
	private Button btn_cloudSave;
	private Button btn_cloudLoad;
	private Button btn_achievement;
	private Button btn_leaderBoard;
	private Button btn_close;
	private Text txt_cloud;


	public void Init () {
		btn_bgSound = transform.FindChild("btn_bgSound").GetComponent<Button>();
		btn_effectSound = transform.FindChild("btn_effectSound").GetComponent<Button>();
		btn_cloudSave = transform.FindChild("btn_cloudSave").GetComponent<Button>();
		btn_cloudLoad = transform.FindChild("btn_cloudLoad").GetComponent<Button>();
		btn_achievement = transform.FindChild("btn_achievement").GetComponent<Button>();
		btn_leaderBoard = transform.FindChild("btn_leaderBoard").GetComponent<Button>();
		btn_close = transform.FindChild("btn_close").GetComponent<Button>();
		txt_cloud = transform.FindChild("txt_cloud").GetComponent<Text>();

		SetSoundText();
		// The panel is hidden after its labels are set, so the labels are already right when it
		// opens.
		gameObject.SetActive(false);
	}


	public void SetButton(){
		btn_bgSound.onClick.AddListener(() => {
			DataMgr.Instance.option.bgSoundOn = !DataMgr.Instance.option.bgSoundOn;
			SetSoundText();
		});
		btn_effectSound.onClick.AddListener(() => {
			DataMgr.Instance.option.effectSoundOn = !DataMgr.Instance.option.effectSoundOn;
			SetSoundText();
		});
		btn_cloudSave.onClick.AddListener(() => {
			// Once connected, LoginWithAction also sends achievements and the leaderboard before
			// it runs the save.
			AccountMgr.Instance.LoginWithAction(AccountMgr.Instance.Cloud.SaveWithLogin);
		});
		btn_cloudLoad.onClick.AddListener(() => {
			// After login, cloud load calls CallCloudWithLogin and then Load, in that order.
			AccountMgr.Instance.LoginWithAction(() => {
				AccountMgr.Instance.Cloud.CallCloudWithLogin();
				AccountMgr.Instance.Cloud.Load();
			});
		});
		btn_achievement.onClick.AddListener(() => {
			AccountMgr.Instance.achievement.ShowUI();
		});
		btn_leaderBoard.onClick.AddListener(() => {
			AccountMgr.Instance.leaderBoard.ShowUI();
		});
		btn_close.onClick.AddListener(() => {
			// Returns to the screen recorded before the panel opened, then hides the panel, which
			// re-enables taps.
			UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
			SetActiveOption(false);
		});
	}


	void SetSoundText(){
		btn_bgSound.GetComponentInChildren<Text>().text = DataMgr.Instance.option.bgSoundOn ? "배경음 ON" : "배경음 OFF";
		btn_effectSound.GetComponentInChildren<Text>().text = DataMgr.Instance.option.effectSoundOn ? "효과음 ON" : "효과음 OFF";
		// Applies the new flags to the sources right away instead of waiting for the next sound.
		SoundMgr.Instance.SetMute();
	}


	public void SetCloudText(string _text){
		txt_cloud.text = "마지막 저장 : " + _text;
	}


	public void SetActiveOption(bool _active){
		// While blockInput is true, InputMgr pays nothing for taps.
		InputMgr.Instance.blockInput = _active;
		gameObject.SetActive(_active);
	}

}
