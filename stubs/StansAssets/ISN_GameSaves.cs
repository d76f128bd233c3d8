// Stand-in for Stan's Assets' iOS Native GameKit saved games, written for this project from the game's callers
// (CloudiOS). Saves are kept in memory by name (Saves); each call answers at once through its event. A fetch
// succeeds with every save (an empty list when nothing was saved).
using System;
using System.Collections.Generic;

public class GK_SavedGame
{
	public readonly string Name;
	public readonly byte[] Data;

	public event Action<GK_SaveDataLoaded> ActionDataLoaded = delegate { };

	public GK_SavedGame(string name, byte[] data)
	{
		Name = name;
		Data = data;
	}

	public void LoadData()
	{
		ActionDataLoaded(new GK_SaveDataLoaded(this));
	}
}

public class GK_SaveDataLoaded
{
	public readonly bool IsSucceeded = true;
	public readonly GK_SavedGame SavedGame;

	public GK_SaveDataLoaded(GK_SavedGame savedGame) { SavedGame = savedGame; }
}

public class GK_SaveResult
{
	public readonly bool IsSucceeded;

	public GK_SaveResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class GK_SaveRemoveResult
{
	public readonly bool IsSucceeded;

	public GK_SaveRemoveResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class GK_FetchResult
{
	public readonly bool IsSucceeded = true;
	public readonly List<GK_SavedGame> SavedGames;

	public GK_FetchResult(List<GK_SavedGame> savedGames)
	{
		SavedGames = savedGames;
	}
}

public class ISN_GameSaves
{
	static ISN_GameSaves instance;
	public static ISN_GameSaves Instance { get { return instance ?? (instance = new ISN_GameSaves()); } }

	public static event Action<GK_SaveResult> ActionGameSaved = delegate { };
	public static event Action<GK_SaveRemoveResult> ActionSaveRemoved = delegate { };
	public static event Action<GK_FetchResult> ActionSavesFetched = delegate { };

	public readonly Dictionary<string, byte[]> Saves = new Dictionary<string, byte[]>();

	public void SaveGame(byte[] data, string name)
	{
		Saves[name] = (byte[])data.Clone();
		ActionGameSaved(new GK_SaveResult(true));
	}

	public void FetchSavedGames()
	{
		List<GK_SavedGame> savedGames = new List<GK_SavedGame>();
		foreach (KeyValuePair<string, byte[]> save in Saves)
			savedGames.Add(new GK_SavedGame(save.Key, (byte[])save.Value.Clone()));
		ActionSavesFetched(new GK_FetchResult(savedGames));
	}

	public void DeleteSavedGame(string name)
	{
		ActionSaveRemoved(new GK_SaveRemoveResult(Saves.Remove(name)));
	}
}
