using UnityEngine;
using System;

public class AccountMgr : Singleton<AccountMgr>
{
	public IAP IAP;
	public Cloud Cloud;
	public Achievement achievement;
	public LeaderBoard leaderBoard;

	public bool isConnected {
		get { return UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED; }
	}

	void Awake () {
		IAP = new IAP(this);
		Cloud = new Cloud();
		achievement = new Achievement(this);
		leaderBoard = new LeaderBoard(this);
	}

	// 로그인 후 업적, 리더보드를 보내고 할 일을 한다.
	public void LoginWithAction (Action _action) {
		if (!isConnected)
			UM_GameServiceManager.Instance.Connect();
		if (isConnected) {
			achievement.Send();
			leaderBoard.Send();
			_action();
		}
	}
}
