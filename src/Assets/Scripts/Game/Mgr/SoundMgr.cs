/*
 * Plays sound through three AudioSources on its own object: a looping background track, one-shot
 * effects and a looping event track. Every play call first reapplies the mute flags from the
 * option data, so a toggle takes effect on the next sound.
 */
using UnityEngine;

public class SoundMgr : Singleton<SoundMgr>
{
	AudioSource bgSource;
	AudioSource effectSource;
	AudioSource eventSource;

	void Awake () {
		bgSource = gameObject.AddComponent<AudioSource>();
		bgSource.loop = true;
		effectSource = gameObject.AddComponent<AudioSource>();
		eventSource = gameObject.AddComponent<AudioSource>();
		eventSource.loop = true;
	}

	// 옵션의 배경음, 효과음 설정 반영.
	public void SetMute () {
		bgSource.mute = !DataMgr.Instance.option.bgSoundOn;
		effectSource.mute = !DataMgr.Instance.option.effectSoundOn;
		// The event track follows the effect sound setting, not the background one.
		eventSource.mute = !DataMgr.Instance.option.effectSoundOn;
	}

	public void PlayBg (eBG_SOUND _bg) {
		SetMute();
		bgSource.clip = Resources.Load<AudioClip>("Sound/bg_" + _bg);
		bgSource.Play();
	}

	public void PlayEffect (eEFFECT_SOUND _effect) {
		PlayOneShot("Sound/effect_" + _effect);
	}

	public void PlaySkill (eSKILL_SOUND _skill) {
		PlayOneShot("Sound/" + _skill);
	}

	void PlayOneShot (string _path) {
		SetMute();
		// PlayOneShot lets effects overlap without replacing a clip on the source.
		effectSource.PlayOneShot(Resources.Load<AudioClip>(_path));
	}

	public void PlayEvent (eEVENT_SOUND _event) {
		SetMute();
		eventSource.clip = Resources.Load<AudioClip>("Sound/" + _event);
		eventSource.Play();
	}

	public void StopEvent () {
		eventSource.Stop();
	}
}
