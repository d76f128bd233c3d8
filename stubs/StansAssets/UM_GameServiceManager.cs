// Stand-in for Stan's Assets' Ultimate Mobile game service (sign-in, achievements, leaderboards), written for this
// project from the game's callers. Connect signs in on the next frame, as a phone answers later, and announces it
// (OnConnectionStateChanged). While signed in, each screen shown, score submitted and achievement unlocked prints one
// line ("game service: …"); signed out, it is dropped.
using System;
using UnityEngine;

public enum UM_ConnectionState
{
	CONNECTED,
	DISCONNECTED
}

public class UM_GameServiceManager
{
	static UM_GameServiceManager instance;
	public static UM_GameServiceManager Instance { get { return instance ?? (instance = new UM_GameServiceManager()); } }

	public static event Action<UM_ConnectionState> OnConnectionStateChanged = delegate { };

	public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;

	public void Connect()
	{
		UM_InAppPurchaseManager.Later(() => {
			ConnectionSate = UM_ConnectionState.CONNECTED;
			OnConnectionStateChanged(ConnectionSate);
		});
	}

	public void Disconnect()
	{
		ConnectionSate = UM_ConnectionState.DISCONNECTED;
	}

	void Print(string line)
	{
		if (ConnectionSate == UM_ConnectionState.CONNECTED)
			Engine.Log("game service: " + line);
	}

	public void UnlockAchievement(string id) { Print("achievement unlocked " + id); }
	public void ResetAchievements() { Print("achievements reset"); }
	public void SubmitScore(string leaderboardId, long score) { Print("score " + leaderboardId + " " + score); }
	public void ShowAchievementsUI() { Print("achievements shown"); }
	public void ShowLeaderBoardsUI() { Print("leaderboards shown"); }
}
