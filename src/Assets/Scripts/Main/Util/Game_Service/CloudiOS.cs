/*
 * Stores the cloud JSON in the iOS saved-games service. Save encodes the text as UTF-8 bytes under
 * the name "SAVEGAME". Load fetches the saved games, loads the first one's bytes and passes the
 * decoded text to Cloud.GetParsedData. Each result handler removes itself when it runs, and
 * CallCloud and ShowUI do nothing.
 */
using UnityEngine;
using System.Text;

public class CloudiOS : ICloud
{
    public CloudiOS()
    {

    }

    public void CallCloud()
    {
       
    }

    public void Save()
    {
        // Both handlers are added on every call. OnSaved removes itself when a result arrives, but
        // OnRemoved is removed only when a remove result arrives.
        ISN_GameSaves.ActionGameSaved += OnSaved;
        ISN_GameSaves.ActionSaveRemoved += OnRemoved;
   
        byte[] data = Encoding.UTF8.GetBytes(AccountMgr.Instance.Cloud.SetParsedData());
       
        ISN_GameSaves.Instance.SaveGame(data, "SAVEGAME");
    }

    public void Load()
    {
        ISN_GameSaves.ActionSavesFetched += OnFetched;
        ISN_GameSaves.Instance.FetchSavedGames();
    }

    public void Remove()
    {
        ISN_GameSaves.Instance.DeleteSavedGame("SAVEGAME");
    }

    public void ShowUI()
    {
      
    }

    void OnSaved(GK_SaveResult res)
    {
        ISN_GameSaves.ActionGameSaved -= OnSaved;
        if (res.IsSucceeded)
        {
            AccountMgr.Instance.Cloud.OnSaved();
        }
        else
        {

        }
    }

    void OnFetched(GK_FetchResult res)
    {
        ISN_GameSaves.ActionSavesFetched -= OnFetched;

        // Only the first fetched save is read. A failed fetch or an empty list ends the load with
        // no message.
        if (res.IsSucceeded && res.SavedGames.Count > 0)
        {
            res.SavedGames[0].ActionDataLoaded += OnLoaded;
            res.SavedGames[0].LoadData();
        }
        else
        {

        }
    }


    void OnLoaded(GK_SaveDataLoaded res)
    {
        res.SavedGame.ActionDataLoaded -= OnLoaded;
        if (res.IsSucceeded)
        {
            AccountMgr.Instance.Cloud.GetParsedData(Encoding.UTF8.GetString(res.SavedGame.Data));
        }
        else
        {

        }
    }

    void OnRemoved(GK_SaveRemoveResult res)
    {
        ISN_GameSaves.ActionSaveRemoved -= OnRemoved;
        if (res.IsSucceeded)
        {

        }
        else
        {

        }
    }
}
