/*
 * Central economy: holds cash and mana, the main, town and option data groups, and the buff
 * percentages that scale income. GameMgr calls Assign, Load and Init in that order. Init ends by
 * computing the buffs that the income getters read. Every change to cash or mana raises
 * UICheckButton and redraws the top bar, and progress is saved on quit and when the app is paused.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class DataMgr : Singleton<DataMgr>
{
	public DataMain main = new DataMain();
	public DataTown town = new DataTown();
	public DataOption option = new DataOption();
	public Ads ads;

	public ObscuredDouble cash;
	public ObscuredInt mana;

	// 아이템 배수, 최대 비접속 보상 시간.
	public const double BOOST_MULTIPLE = 12;
	public const double FEVER_MULTIPLE = 1.2;
	public const double MAX_REMAIN_SECONDS = 86400;

	double cashPerTab;
	double tabBuff;
	double secondsBuff;
	double rewardBuff;

	public delegate void UICheck();
	/// <summary>
	/// It starts with an empty delegate, so raising it with no listeners is not a null call.
	/// </summary>
	public static event UICheck UICheckButton = delegate { };

	public void Assign () {
		ads = GetComponent<Ads>();
		main.Assign();
		town.Assign();
		option.Assign();
	}

	public void Load () {
		cash = ObscuredPrefs.GetDouble("cash", 0);
		mana = ObscuredPrefs.GetInt("mana", (int)Config.INIT_MANA);
		main.Load();
		town.Load();
		option.Load();
	}

	public void Init () {
		main.Init();
		town.Init();
		option.Init();
		SetTotalBuff();
	}

	public void Save () {
		ObscuredPrefs.SetDouble("cash", cash);
		ObscuredPrefs.SetInt("mana", mana);
		main.Save();
		town.Save();
		option.Save();
		// Flushes PlayerPrefs to disk so the values set above are written out right away.
		PlayerPrefs.Save();
	}

	void OnApplicationQuit () {
		Save();
	}

	void OnApplicationPause (bool _pause) {
		// Saves only when the app goes into the background, not when it resumes.
		if (_pause)
			Save();
	}

	// 처음부터 다시 시작.
	public void ResetAll () {
		// Wipes every saved key, and reloading scene 0 then starts again from defaults.
		PlayerPrefs.DeleteAll();
		SceneManager.LoadScene(0);
	}

	#region cash, mana
	public void AddCash (double _value) {
		cash += _value;
		CheckButton();
	}

	public void SubtractCash (double _value) {
		cash -= _value;
		CheckButton();
	}

	public void AddMana (int _value) {
		mana += _value;
		CheckButton();
	}

	public void SubtractMana (int _value) {
		mana -= _value;
		CheckButton();
	}

	void CheckButton () {
		UICheckButton();
		UIMgr.Instance.SetText();
	}
	#endregion

	#region cash per tab, seconds
	public void SetCashPerTab (double _value) {
		cashPerTab = _value;
		UIMgr.Instance.SetText();
	}

	public double GetTotalCashPerTab () {
		// Example: cashPerTab 100 with tabBuff 25 gives 125; fever makes it 150, and boost on top
		// of that gives 1800.
		double value = cashPerTab * (1 + tabBuff / 100);
		if (UIMgr.Instance.sceneMain.fever.isFever)
			value *= FEVER_MULTIPLE;
		if (UIMgr.Instance.sceneMain.onBoostCashPerTab)
			value *= BOOST_MULTIPLE;
		return value;
	}

	public void AddCashByCashPerTab () {
		AddCash(GetTotalCashPerTab());
	}

	double GetAlbaCashPerSeconds () {
		double value = 0;
		for (int i = 0; i < main.dataAlba.ALBA_MAX_NUM; i++)
			value += main.dataAlba.albaArr[i].currentCashPerSeconds;
		// secondsBuff is a percent added on top, so 50 means times 1.5.
		return value * (1 + secondsBuff / 100);
	}

	public double GetTotalCashPerSeconds () {
		// Boost is applied after the buff, and per-second income has no fever factor.
		if (UIMgr.Instance.sceneMain.onBoostCashPerSeconds)
			return GetAlbaCashPerSeconds() * BOOST_MULTIPLE;
		return GetAlbaCashPerSeconds();
	}

	// 비접속 보상: 초당 돈 x 비접속 시간(최대 24시간) x 비접속 버프.
	public double CashByRemainTime () {
		// Example: 10 per second with an away value of 100,000 is capped at 86,400; rewardBuff 20
		// then gives 10 × 86,400 × 1.2 = 1,036,800.
		return GetAlbaCashPerSeconds() * Math.Min(option.GetRemainValue(), MAX_REMAIN_SECONDS) * (1 + rewardBuff / 100);
	}
	#endregion

	#region buff (%)
	public double GetTabBuff () {
		return tabBuff;
	}

	public double GetSecondsBuff () {
		return secondsBuff;
	}

	public double GetRewardBuff () {
		return rewardBuff;
	}

	// 집 능력치 포인트 + 알바 버프.
	public void SetTotalBuff () {
		tabBuff = town.dataHouse.tabBuffPoint;
		secondsBuff = town.dataHouse.secondsBuffPoint;
		rewardBuff = town.dataHouse.rewardBuffPoint;
		for (int i = 0; i < main.dataAlba.ALBA_MAX_NUM; i++) {
			// Alba buffs are fractions, so multiplying by 100 turns them into percent points (0.05
			// adds 5); the reward buff comes from house points only.
			tabBuff += main.dataAlba.albaArr[i].currentTabBuff * 100;
			secondsBuff += main.dataAlba.albaArr[i].currentSecondsBuff * 100;
		}
		// Rounded to two decimals, so 12.3456 becomes 12.35; rewardBuff comes straight from an
		// integer point count.
		tabBuff = Math.Round(tabBuff, 2);
		secondsBuff = Math.Round(secondsBuff, 2);
		UIMgr.Instance.SetText();
	}
	#endregion
}
