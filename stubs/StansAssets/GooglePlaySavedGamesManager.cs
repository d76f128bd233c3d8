// Stand-in for Stan's Assets' Android Native Google Play saved games, written for this project from the game's
// callers (CloudAndroid). Snapshots are kept in memory by name (Snapshots); each call answers at once through its
// event. ShowSavedGamesUI prints one line with its title.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GP_SnapshotMeta
{
	public readonly string Title;
	public readonly string Description;
	public readonly long LastModifiedTimestamp;

	public GP_SnapshotMeta(string title, string description, long lastModified)
	{
		Title = title;
		Description = description;
		LastModifiedTimestamp = lastModified;
	}
}

public class GP_Snapshot
{
	public readonly GP_SnapshotMeta meta;
	public readonly string stringData;

	public GP_Snapshot(GP_SnapshotMeta snapshotMeta, string data)
	{
		meta = snapshotMeta;
		stringData = data;
	}
}

public class GP_SpanshotLoadResult
{
	public readonly bool IsSucceeded;
	public readonly GP_Snapshot Snapshot;

	public GP_SpanshotLoadResult(bool succeeded, GP_Snapshot snapshot)
	{
		IsSucceeded = succeeded;
		Snapshot = snapshot;
	}
}

public class GP_DeleteSnapshotResult
{
	public readonly bool IsSucceeded;

	public GP_DeleteSnapshotResult(bool succeeded) { IsSucceeded = succeeded; }
}

public class GP_SnapshotConflict
{
	public readonly GP_Snapshot Snapshot;
	public readonly GP_Snapshot ConflictingSnapshot;

	public void Resolve(GP_Snapshot resolved)
	{
		GooglePlaySavedGamesManager.Instance.Snapshots[resolved.meta.Title] = resolved;
	}
}

public class GooglePlaySavedGamesManager
{
	static GooglePlaySavedGamesManager instance;
	public static GooglePlaySavedGamesManager Instance { get { return instance ?? (instance = new GooglePlaySavedGamesManager()); } }

	public static event Action ActionNewGameSaveRequest = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveResult = delegate { };
	public static event Action<GP_SpanshotLoadResult> ActionGameSaveLoaded = delegate { };
	public static event Action<GP_DeleteSnapshotResult> ActionGameSaveRemoved = delegate { };
	public static event Action<GP_SnapshotConflict> ActionConflict = delegate { };

	public readonly Dictionary<string, GP_Snapshot> Snapshots = new Dictionary<string, GP_Snapshot>();

	/// <summary>
	/// This ignores the cover image and played time, whereas the Google Play snapshot API stores
	/// both in the snapshot's metadata.
	/// </summary>
	public void CreateNewSnapshot(string name, string description, Texture2D image, string data, long totalPlayedTime)
	{
		GP_Snapshot snapshot = new GP_Snapshot(new GP_SnapshotMeta(name, description, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()), data);
		Snapshots[name] = snapshot;
		ActionGameSaveResult(new GP_SpanshotLoadResult(true, snapshot));
	}

	public void LoadSpanshotByName(string name)
	{
		GP_Snapshot snapshot;
		bool found = Snapshots.TryGetValue(name, out snapshot);
		ActionGameSaveLoaded(new GP_SpanshotLoadResult(found, snapshot));
	}

	public void DeleteSpanshotByName(string name)
	{
		ActionGameSaveRemoved(new GP_DeleteSnapshotResult(Snapshots.Remove(name)));
	}

	public void ShowSavedGamesUI(string title, int maxNumberOfSavedGamesToShow, bool allowAddButton, bool allowDelete)
	{
		Engine.Log("saved games shown: " + title);
	}
}
