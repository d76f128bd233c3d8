/*
 * A lazily created plain singleton that boots the game in Init and, in Execute, handles taps and a
 * one-second tick.
 */
using UnityEngine;

public class GameMgr
{
	static GameMgr instance;
	public static GameMgr Instance {
		get {
			if (instance == null)
				instance = new GameMgr();
			return instance;
		}
	}

	float secondsTimer;

	public void Init () {
		secondsTimer = 0;
		CartoonMgr.Instance.Init();

		DataMgr.Instance.Assign();
		DataMgr.Instance.Load();
		DataMgr.Instance.Init();

		UIMgr.Instance.Init();
		UIMgr.Instance.ShowMain();
	}

	public void Execute () {
		InputMgr.Instance.Execute();

		// 1초마다 알바 수입, 자산 시세, 은행 이자.
		secondsTimer += Time.deltaTime;
		if (secondsTimer >= 1f) {
			// Subtracting 1 instead of zeroing keeps the leftover fraction, so the ticks keep
			// pace; a long frame still gives only one tick.
			secondsTimer -= 1f;
			DataMgr.Instance.AddCash(DataMgr.Instance.GetTotalCashPerSeconds());
			DataMgr.Instance.main.dataWealth.ChangeCost();
			DataMgr.Instance.town.dataBank.AddInterest();
		}
	}
}
