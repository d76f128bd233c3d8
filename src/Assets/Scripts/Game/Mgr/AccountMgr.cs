/*
 * Owns the store, cloud, achievement and leaderboard helpers, built once in Awake, and runs
 * actions only after the game service is connected.
 */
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

	// 로그인 후 업적, 리더보드를 보내고 할 일을 한다. 로그인은 나중에 끝나므로 연결되면 다시 부른다.
	public void LoginWithAction (Action _action) {
		if (!isConnected) {
			Action<UM_ConnectionState> onConnected = null;
			// The handler removes itself on the first state change. A failed connect therefore
			// drops the action, while a successful one re-enters and takes the connected path.
			onConnected = state => {
				UM_GameServiceManager.OnConnectionStateChanged -= onConnected;
				if (state == UM_ConnectionState.CONNECTED)
					LoginWithAction(_action);
			};
			UM_GameServiceManager.OnConnectionStateChanged += onConnected;
			UM_GameServiceManager.Instance.Connect();
			return;
		}
		achievement.Send();
		leaderBoard.Send();
		_action();
	}
}
