// Stand-in for Stan's Assets' Ultimate Mobile game service (sign-in, achievements, leaderboards), written for this
// project from the game's callers. Connect signs in at once and raises OnPlayerConnected from the call. While
// signed in, what the game sends is recorded in public lists a test can read: UnlockedAchievements,
// SubmittedScores (leaderboard id, score) and ShownUI ("achievements" / "leaderboards"); signed out, it is dropped.
using System;
using System.Collections.Generic;

public enum UM_ConnectionState
{
	UNDEFINED,
	CONNECTING,
	CONNECTED,
	DISCONNECTED
}

public class UM_GameServiceManager
{
	static UM_GameServiceManager instance;
	public static UM_GameServiceManager Instance { get { return instance ?? (instance = new UM_GameServiceManager()); } }

	public static event Action OnPlayerConnected = delegate { };
	public static event Action OnPlayerDisconnected = delegate { };

	public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;
	public bool IsConnected { get { return ConnectionSate == UM_ConnectionState.CONNECTED; } }

	public readonly List<string> UnlockedAchievements = new List<string>();
	public readonly List<KeyValuePair<string, long>> SubmittedScores = new List<KeyValuePair<string, long>>();
	public readonly List<string> ShownUI = new List<string>();

	public void Connect()
	{
		if (IsConnected)
			return;
		ConnectionSate = UM_ConnectionState.CONNECTED;
		OnPlayerConnected();
	}

	public void Disconnect()
	{
		if (!IsConnected)
			return;
		ConnectionSate = UM_ConnectionState.DISCONNECTED;
		OnPlayerDisconnected();
	}

	public void UnlockAchievement(string id)
	{
		if (IsConnected && !UnlockedAchievements.Contains(id))
			UnlockedAchievements.Add(id);
	}

	public void ResetAchievements()
	{
		if (IsConnected)
			UnlockedAchievements.Clear();
	}

	public void SubmitScore(string leaderboardId, long score)
	{
		if (IsConnected)
			SubmittedScores.Add(new KeyValuePair<string, long>(leaderboardId, score));
	}

	public void ShowAchievementsUI()
	{
		if (IsConnected)
			ShownUI.Add("achievements");
	}

	public void ShowLeaderBoardsUI()
	{
		if (IsConnected)
			ShownUI.Add("leaderboards");
	}
}
