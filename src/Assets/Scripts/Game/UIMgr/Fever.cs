/*
 * Tracks a fever gauge: each AddFeverNumber adds 3, a looping coroutine drains 1 every 0.01
 * seconds outside fever, and reaching 100 starts fever, which drains the bar over about feverTime
 * seconds before ending. StartCheckFever should run once, since each call starts another drain
 * loop.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Fever : MonoBehaviour {
	

	private Image image_feverBar;
	public Text txt_feverEffect;
	private float feverNum;
	private GameObject feverEffect;
	public bool isFever;
	private float feverMaxNum = 100.0f;
	private float feverTime = 5.0f;


	public void Init () {
		image_feverBar = transform.FindChild("feverBar").FindChild("image_feverBar").GetComponent<Image>();
		feverNum = 0;
		image_feverBar.fillAmount = feverNum / feverMaxNum;
		feverEffect = transform.FindChild("feverEffect").gameObject;
		txt_feverEffect = feverEffect.GetComponentInChildren<Text>();
		feverEffect.SetActive(false);
	}

	public void StartCheckFever(){
		StartCoroutine(DecreaseFeverBar());
	}




	public IEnumerator DecreaseFeverBar(){
		yield return new WaitForSeconds(0.01f);

		if (!isFever) {
			if(feverNum > 0)
				feverNum -= 1;
			image_feverBar.fillAmount = feverNum / feverMaxNum;
		}
		// Restarts itself every tick, so the loop never ends.
		StartCoroutine(DecreaseFeverBar());	
	}


	public void AddFeverNumber(){
		if (!isFever) {
			// From empty, 34 calls with no drain reach 102 and trigger fever.
			feverNum += 3;
			image_feverBar.fillAmount = feverNum / feverMaxNum;
			CheckFever();
		}
	}


	public void CheckFever(){
		if (feverNum >= feverMaxNum) {
			isFever = true;
			feverEffect.SetActive(true);
			if(!UIMgr.Instance.sceneMain.onItem)
				SoundMgr.Instance.PlayBg(eBG_SOUND.fever);
			image_feverBar.color = Config.COLOR_ORANGE;
			// The counter resets at once; while isFever is set the drain loop leaves the bar
			// alone, so the bar shows the fever timer instead.
			feverNum = 0;
			UIMgr.Instance.StartCoroutine(DoFeverTime());
		}
	}




	
	private IEnumerator DoFeverTime(){
		yield return new WaitForSeconds(0.05f);

		// Each 0.05-second step removes 0.05 / 5 = 0.01, so a full bar ends fever after about 100
		// steps, or 5 seconds.
		if(image_feverBar.fillAmount - 0.05f / feverTime <= 0){
			image_feverBar.fillAmount = 0;
			image_feverBar.color = Config.COLOR_YELLOW;
			isFever = false;
			feverEffect.SetActive(false);
			if(UIMgr.Instance.sceneMain.gameObject.activeSelf && !UIMgr.Instance.sceneMain.onItem)
				SoundMgr.Instance.PlayBg(eBG_SOUND.main);
		} else {
			image_feverBar.fillAmount = image_feverBar.fillAmount - 0.05f / feverTime;
			UIMgr.Instance.StartCoroutine(DoFeverTime());
		}


	}




}
