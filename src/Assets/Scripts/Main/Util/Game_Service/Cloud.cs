/*
 * Moves the game's save state to and from the platform cloud. Cloud picks an ICloud backend by
 * runtime platform, forwards calls to it and shows the popups when an upload ends. CloudParser
 * copies state from DataMgr and CartoonMgr into a CloudParserData object and returns it as JSON
 * for the backend to store. On restore the backend hands the text back through GetParsedData,
 * which overwrites the live state, saves locally and reloads the first scene.
 */
using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Globalization;
using System.Collections.Generic;

public class Cloud
{
    /// <summary>
    /// Set once in the constructor, and only for iOS and Android, so callers must use Cloud only on
    /// those two platforms.
    /// </summary>
    ICloud cloud;

    public Cloud()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                cloud = new CloudiOS();
                break;
            case RuntimePlatform.Android:
                cloud = new CloudAndroid();
                break;
        }
    }

    public void CallCloud()
    {
        cloud.CallCloud();
    }

    public void Save()
    {
        cloud.Save();
    }

    public void Load()
    {
        cloud.Load();
    }

    public void Remove()
    {
        cloud.Remove();
    }

    public void ShowUI()
    {
        cloud.ShowUI();
    }

    /// <summary>
    /// Serializes the current game state into the JSON string the backends upload. A new
    /// CloudParser is made on each call because it keeps no state of its own.
    /// </summary>
    public string SetParsedData()
    {
        CloudParser cloudParser = new CloudParser();
        return cloudParser.SetCloudeParseData();
    }

    /// <summary>
    /// Applies a downloaded JSON string to the live game state. The parser ends by saving locally
    /// and loading scene 0, so the current scene is replaced.
    /// </summary>
    public void GetParsedData(string _savedData)
    {
        CloudParser cloudParser = new CloudParser();
        cloudParser.GetCloudeParseData(_savedData);
    }

    /// <summary>
    /// Called by the backends when an upload or conflict resolution succeeds. It first closes the
    /// system popup that SaveWithLogin opened, then shows the result.
    /// </summary>
    public void OnSaved()
    {
        UIMgr.Instance.popup.CloseSystemPopup();
        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[8], "클라우드 저장됨");
    }

    /// <summary>
    /// Same as OnSaved but with the failure text. CloudAndroid also calls this when a snapshot load
    /// fails.
    /// </summary>
    public void OnSavedFail()
    {
        UIMgr.Instance.popup.CloseSystemPopup();
        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[8], "클라우드 실패");
    }

    /// <summary>
    /// Uploads only while the game service reports CONNECTED. The system popup shown here stays
    /// open until the backend reports back through OnSaved or OnSavedFail. When not connected, it
    /// shows the failure popup at once and never calls Save.
    /// </summary>
    public void SaveWithLogin()
    {
        if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
        {
            UIMgr.Instance.popup.ShowSystemPopup("클라우드 저장 중입니다.");
            Save();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[8], "클라우드 실패");
        }
    }

    /// <summary>
    /// Requests the cloud copy only when connected and otherwise returns with no popup. On Android
    /// this only caches the snapshot, and Load must be called afterwards to apply it.
    /// </summary>
    public void CallCloudWithLogin()
    {
        if (UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.CONNECTED)
        {
            UIMgr.Instance.popup.ShowSystemPopup("클라우드정보를 불러오는중입니다.");
            CallCloud();
        }
    }
}

#region 서버 저장 데이터 형식 클래스
/// <summary>
/// JsonUtility cannot write a list of lists, so each inner row of the wealth and cartoon tables is
/// wrapped in one of these serializable classes.
/// </summary>
[Serializable]
public class WealthList
{
    /// <summary>
    /// These two lists run in parallel: index j holds item j's state as its raw enum integer and
    /// its matching current cost, for one wealth type.
    /// </summary>
    public List<int> wealthArr = new List<int>();
    public List<double> wealthCostArr = new List<double>();
}

[Serializable]
public class IsUnlockCartoonList
{
    /// <summary>
    /// Unlock flags for one cartoon type, stored as 1 for unlocked and 0 for locked.
    /// </summary>
    public List<int> isUnlockCartoonArr = new List<int>() ;
}
#endregion

/// <summary>
/// Flat record of everything uploaded. JsonUtility writes its public fields, so a new field is kept
/// only if both SetCloudeParseData and GetCloudeParseData handle it. Booleans held in arrays are
/// stored as 1 or 0 ints.
/// </summary>
[Serializable]
public class CloudParserData
{

    public double cash;     //현재 보유금액 
    public int mana;

    //카툰
    public List<IsUnlockCartoonList> isUnlockCartoonListArr = new List<IsUnlockCartoonList>();

    //오프닝
    public bool introActive; //오프닝을 봤는지 . 

    //거지
    public int beggarLevel; //거지 레벨 

    //알바
    public List<int> albaLevelArr = new List<int>(); //알바 레벨

    //빚
    public List<WealthList> wealthListArr = new List<WealthList>();  


    #region 이벤트 선물 보상
    //이벤트 선물 보상
    public bool isGoFacebook;
    public bool isInviteFriends;


    #endregion


    #region 마을
    //날짜 
    public int townTotalDay;
    public int townCurrentDay;
    public int townCurrentTime;

    //메뉴
    public int cafeRepeatNum;
    public int martialGymAttendNum;
    public List<int> isMenuLockArr = new List<int>();
    public List<int> isMenuDoneArr = new List<int>();

    //던지기
    public int extraPoint;   //오늘 추가로 받을 수있는 던지기 포인트  
    public int tabBuffPoint;           //자연스레 각성시스템  남은 포인트  
    public int secondsBuffPoint;           //미루기  남은 포인트  
    public int rewardBuffPoint;

    public List<int> beggarItemArr = new List<int>();     //아이템 보유 갯수
    public List<int> isWallArr = new List<int>();

    //복권
    public bool isSoldOut; //품절여부


    //기부
    public List<int> donateArr = new List<int>();

    //예금
    public double totalDeposit;    //총 예금액 
    public double interestRate;  //이자율  
    public int enterBankCount; //입장횟수   

    public List<int> bankArr = new List<int>();

    //수면
    public string startSleepTime;

    #endregion

    #region 스킬
    /// <summary>
    /// Runs parallel to skillLevel: each entry is a cooldown start time written as an
    /// invariant-culture DateTime string.
    /// </summary>
    public List<int> skillLevel = new List<int>();
    public List<string> skillStartCoolTime = new List<string>();

    #endregion

}

public class CloudParser
{
    public CloudParser()
    {

    }

    /// <summary>
    /// Only reads game state. It turns bool arrays into 1/0 lists and DateTimes into
    /// invariant-culture strings, then returns JsonUtility's JSON text.
    /// </summary>
    public string SetCloudeParseData()
    {
        CloudParserData cloudParser = new CloudParserData();

        cloudParser.cash = (double)DataMgr.Instance.cash;
        cloudParser.mana =  DataMgr.Instance.mana;


        #region 카툰
      
        // Builds one IsUnlockCartoonList per cartoon type. This keeps the jagged layout, so row i
        // and column j line up with CartoonMgr's array on restore.
        for (int i = 0; i < CartoonMgr.Instance.cartoonTypeLength; i++)
        {
            IsUnlockCartoonList isUnlockCartoonArr = new IsUnlockCartoonList();

            for (int j = 0; j < CartoonMgr.Instance.isUnlockCartoonArr[i].Length; j++)
            {
                isUnlockCartoonArr.isUnlockCartoonArr.Add(CartoonMgr.Instance.isUnlockCartoonArr[i][j] == true ? 1 : 0);
            }
            

            cloudParser.isUnlockCartoonListArr.Add(isUnlockCartoonArr);
        }
        #endregion

        #region 오프닝
        cloudParser.introActive = DataMgr.Instance.main.introActive;
        #endregion

        #region 거지 세이브
        cloudParser.beggarLevel = DataMgr.Instance.main.dataBeggar.beggar.level;
        #endregion

        #region 알바 세이브
        // Reads exactly ALBA_MAX_NUM entries, so albaArr must hold at least that many.
        for (int i = 0; i < DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM; i++)
        {
            cloudParser.albaLevelArr.Add((int)DataMgr.Instance.main.dataAlba.albaArr[i].level);
        }
        #endregion

        #region 빚 세이브
        // Rows follow WEALTH_TPYE_NUM and columns follow WEALTH_MAX_NUM. The state is written as
        // its integer value, which restore compares with 1.
        for (int i = 0; i < DataMgr.Instance.main.dataWealth.WEALTH_TPYE_NUM; i++)
        {
            WealthList wealthArr = new WealthList();

            for (int j = 0; j < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; j++)
            {
                wealthArr.wealthArr.Add((int)DataMgr.Instance.main.dataWealth.wealthArr[i][j].state);
                wealthArr.wealthCostArr.Add((double)DataMgr.Instance.main.dataWealth.wealthArr[i][j].currentCost);
            }

            cloudParser.wealthListArr.Add(wealthArr);
        }
        #endregion

        #region 이벤트 선물 보상
        cloudParser.isGoFacebook = DataMgr.Instance.main.dataItem.isGoFacebook;
        cloudParser.isInviteFriends = DataMgr.Instance.main.dataItem.isInviteFriends;
        #endregion

        //마을
        #region 서버 저장
        //날짜 
        cloudParser.townTotalDay = (int)DataMgr.Instance.town.townTotalDay;
        cloudParser.townCurrentDay = (int)DataMgr.Instance.town.townCurrentDay;
        cloudParser.townCurrentTime = (int)DataMgr.Instance.town.townCurrentTime;

        //메뉴
        cloudParser.cafeRepeatNum = (int)DataMgr.Instance.town.cafeRepeatNum;
        cloudParser.martialGymAttendNum = (int)DataMgr.Instance.town.martialGymAttendNum;
        for (int i = 0; i < DataMgr.Instance.town.isMenuLockArr.Length; i++)
        {
            cloudParser.isMenuLockArr.Add(DataMgr.Instance.town.isMenuLockArr[i]==true ? 1 : 0);
        }

        for (int i = 0; i < DataMgr.Instance.town.isMenuDoneArr.Length; i++)
        {
            cloudParser.isMenuDoneArr.Add(DataMgr.Instance.town.isMenuDoneArr[i] == true ? 1 : 0);
        }

        //던지기
        cloudParser.extraPoint = (int)DataMgr.Instance.town.dataHouse.extraPoint;
        cloudParser.tabBuffPoint = (int)DataMgr.Instance.town.dataHouse.tabBuffPoint;
        cloudParser.secondsBuffPoint = (int)DataMgr.Instance.town.dataHouse.secondsBuffPoint;
        cloudParser.rewardBuffPoint = (int)DataMgr.Instance.town.dataHouse.rewardBuffPoint;

        for (int i = 0; i < DataMgr.Instance.town.dataHouse.beggarItemArr.Length; i++)
        {
            cloudParser.beggarItemArr.Add((int)DataMgr.Instance.town.dataHouse.beggarItemArr[i].count);
        }
        for (int i = 0; i < DataMgr.Instance.town.dataHouse.isWallArr.Length; i++)
        {
            cloudParser.isWallArr.Add(DataMgr.Instance.town.dataHouse.isWallArr[i]);
        }

        //복권
        cloudParser.isSoldOut = DataMgr.Instance.town.dataTodayLottery.isSoldOut;

        //기부
        for (int i = 0; i < DataMgr.Instance.town.dataDonate.donateArr.Length; i++)
        {
            cloudParser.donateArr.Add((int)DataMgr.Instance.town.dataDonate.donateArr[i].level);
        }

        //예금
        cloudParser.totalDeposit = (double)DataMgr.Instance.town.dataBank.totalDeposit;
        cloudParser.interestRate = (double)DataMgr.Instance.town.dataBank.interestRate;
        cloudParser.enterBankCount = (int)DataMgr.Instance.town.dataBank.enterBankCount;

        for (int i = 0; i < DataMgr.Instance.town.dataBank.BankArr.Length; i++)
        {
            cloudParser.bankArr.Add(DataMgr.Instance.town.dataBank.BankArr[i].trueCheck==true ? 1 : 0) ;
        }

        #endregion

        //수면
        cloudParser.startSleepTime = DataMgr.Instance.town.dataSleep.startSleepTime.ToString(CultureInfo.InvariantCulture);

        #region 스킬


        // The invariant culture keeps the saved time text the same on every device locale and
        // matches the DateTime.Parse calls on restore. skillStartCoolTime is read at each
        // skillLevel index, so it must be at least as long.
        for (int i = 0; i < DataMgr.Instance.main.dataBeggar.skillLevel.Length; i++)
        {
            cloudParser.skillLevel.Add(DataMgr.Instance.main.dataBeggar.skillLevel[i]);
            cloudParser.skillStartCoolTime.Add(DataMgr.Instance.main.dataBeggar.skillStartCoolTime[i].ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        return JsonUtility.ToJson(cloudParser);
    }

    /// <summary>
    /// Restores in the same order as saving. Loops use the counts stored in the JSON rather than
    /// the live array sizes, so each live array must be at least as long as its saved list, or the
    /// index throws IndexOutOfRangeException.
    /// </summary>
    public void GetCloudeParseData(string _json)
    {
        CloudParserData cloudParser = JsonUtility.FromJson<CloudParserData>(_json);

        DataMgr.Instance.cash = cloudParser.cash;
        DataMgr.Instance.mana = cloudParser.mana;

        #region 카툰
        for (int i = 0; i < cloudParser.isUnlockCartoonListArr.Count; i++)
        {
            for (int j = 0; j < cloudParser.isUnlockCartoonListArr[i].isUnlockCartoonArr.Count; j++)
            {
                // Only an exact 1 unlocks; any other stored value locks the cartoon.
                if (cloudParser.isUnlockCartoonListArr[i].isUnlockCartoonArr[j]==1)
                {
                    CartoonMgr.Instance.isUnlockCartoonArr[i][j] = true;
                }
                else
                {
                    CartoonMgr.Instance.isUnlockCartoonArr[i][j] = false;
                }

            }
        }
        #endregion

        #region 오프닝
        DataMgr.Instance.main.introActive = cloudParser.introActive;
        #endregion

        #region 거지 불러오기
        DataMgr.Instance.main.dataBeggar.beggar.level = cloudParser.beggarLevel;
        #endregion

        #region 알바 불러오기
        for (int i = 0; i < cloudParser.albaLevelArr.Count; i++)
        {
            DataMgr.Instance.main.dataAlba.albaArr[i].level = cloudParser.albaLevelArr[i];
        }
        #endregion

        #region 빚 불러오기
        for (int i = 0; i < cloudParser.wealthListArr.Count; i++)
        {
            for (int j = 0; j < cloudParser.wealthListArr[i].wealthArr.Count; j++)
            {
                // Only 1 means notSoldOut, and only then is the saved cost restored. Example: a
                // saved state of 1 with cost 500 gives notSoldOut and 500, while a saved 0 gives
                // soldOut and leaves the live currentCost unchanged. The round trip relies on
                // eWEALTH_STATE.notSoldOut having the integer value 1.
                if (cloudParser.wealthListArr[i].wealthArr[j]==1)
                {
                    DataMgr.Instance.main.dataWealth.wealthArr[i][j].state = eWEALTH_STATE.notSoldOut;
                    DataMgr.Instance.main.dataWealth.wealthArr[i][j].currentCost = cloudParser.wealthListArr[i].wealthCostArr[j];
                }
                else
                {
                    DataMgr.Instance.main.dataWealth.wealthArr[i][j].state = eWEALTH_STATE.soldOut;
                }
            }
        }
        #endregion

        #region 이벤트 선물 보상
        DataMgr.Instance.main.dataItem.isGoFacebook = cloudParser.isGoFacebook;
        DataMgr.Instance.main.dataItem.isInviteFriends = cloudParser.isInviteFriends;
        #endregion

        //마을
        #region 클라우드 불러오기
        //날짜 
        DataMgr.Instance.town.townTotalDay = cloudParser.townTotalDay;
        DataMgr.Instance.town.townCurrentDay = cloudParser.townCurrentDay;
        DataMgr.Instance.town.townCurrentTime = cloudParser.townCurrentTime;

        //메뉴
        DataMgr.Instance.town.cafeRepeatNum = cloudParser.cafeRepeatNum;
        DataMgr.Instance.town.martialGymAttendNum = cloudParser.martialGymAttendNum;
        for (int i = 0; i < cloudParser.isMenuLockArr.Count; i++)
        {
            if (cloudParser.isMenuLockArr[i] == 1)
            {
                DataMgr.Instance.town.isMenuLockArr[i] = true;
            }
            else
            {
                DataMgr.Instance.town.isMenuLockArr[i] = false;
            }
        }

        for (int i = 0; i < cloudParser.isMenuDoneArr.Count; i++)
        {
            if (cloudParser.isMenuDoneArr[i]==1)
            {
                DataMgr.Instance.town.isMenuDoneArr[i] = true;
            }
            else
            {
                DataMgr.Instance.town.isMenuDoneArr[i] = false;
            }
        }

        //던지기
        DataMgr.Instance.town.dataHouse.extraPoint = cloudParser.extraPoint;
        DataMgr.Instance.town.dataHouse.tabBuffPoint = cloudParser.tabBuffPoint;
        DataMgr.Instance.town.dataHouse.secondsBuffPoint = cloudParser.secondsBuffPoint;
        DataMgr.Instance.town.dataHouse.rewardBuffPoint = cloudParser.rewardBuffPoint;
   
        for (int i = 0; i < cloudParser.beggarItemArr.Count; i++)
        {
            DataMgr.Instance.town.dataHouse.beggarItemArr[i].count = cloudParser.beggarItemArr[i];
        }
        for (int i = 0; i < cloudParser.isWallArr.Count; i++)
        {
            DataMgr.Instance.town.dataHouse.isWallArr[i] = cloudParser.isWallArr[i];
        }

       
        DataMgr.Instance.town.dataTodayLottery.isSoldOut = cloudParser.isSoldOut;      //복권

        for (int i = 0; i < cloudParser.donateArr.Count; i++)
        {
            DataMgr.Instance.town.dataDonate.donateArr[i].level = cloudParser.donateArr[i];   //기부

        }

        //예금
        DataMgr.Instance.town.dataBank.totalDeposit = cloudParser.totalDeposit;
        DataMgr.Instance.town.dataBank.interestRate = cloudParser.interestRate;
        DataMgr.Instance.town.dataBank.enterBankCount = cloudParser.enterBankCount;

        for (int i = 0; i < cloudParser.bankArr.Count; i++)
        {
            if (cloudParser.bankArr[i] == 1)
            {
                DataMgr.Instance.town.dataBank.BankArr[i].trueCheck = true;

            }
            else
            {
                DataMgr.Instance.town.dataBank.BankArr[i].trueCheck = false;
            }
        }
        #endregion

        //수면
        DataMgr.Instance.town.dataSleep.startSleepTime = DateTime.Parse(cloudParser.startSleepTime, CultureInfo.InvariantCulture);

        #region 스킬

        // Cooldown strings are parsed with the culture they were written in. A malformed string
        // makes DateTime.Parse throw, which stops the restore before the local save.
        for (int i = 0; i < cloudParser.skillLevel.Count; i++)
        {
            DataMgr.Instance.main.dataBeggar.skillLevel[i] = cloudParser.skillLevel[i];
            DataMgr.Instance.main.dataBeggar.skillStartCoolTime[i] = DateTime.Parse(cloudParser.skillStartCoolTime[i], CultureInfo.InvariantCulture);
        }
        #endregion

        #region 로드 성공후 씬 재시작 필요
        // Writes the restored values through DataMgr's own save, then reloads the scene at build
        // index 0 so it starts from them.
        DataMgr.Instance.Save();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        #endregion
    }

}


/// <summary>
/// Google Play saved-games backend; every operation uses the one snapshot named "SAVEGAME". The
/// constructor's event subscriptions are never removed, so each instance created adds another set
/// of handlers.
/// </summary>
public class CloudAndroid : ICloud
{
    /// <summary>
    /// Last successfully loaded snapshot. Only OnLoaded sets it and only Load reads it, so Load
    /// does nothing until a CallCloud has succeeded.
    /// </summary>
    GP_SpanshotLoadResult m_result;

    public CloudAndroid()
    {
        GooglePlaySavedGamesManager.ActionNewGameSaveRequest += Save;
        GooglePlaySavedGamesManager.ActionGameSaveLoaded += OnLoaded;
        GooglePlaySavedGamesManager.ActionGameSaveRemoved += OnRemoved;
        GooglePlaySavedGamesManager.ActionConflict += ActionConflict;
    }

    #region Public Methods

    public void CallCloud()
    {
        GooglePlaySavedGamesManager.Instance.LoadSpanshotByName("SAVEGAME");
    }


    public void Save()
    {
        // CloudAndroid is not a MonoBehaviour, so it borrows DataMgr to run the coroutine. The
        // upload starts at the end of the current frame.
        DataMgr.Instance.StartCoroutine(MakeScreenshotAndSaveGameData());    
    }

    public void Load()
    {
        if (m_result != null)
        AccountMgr.Instance.Cloud.GetParsedData(m_result.Snapshot.stringData);
    }

    public void Remove()
    {
        GooglePlaySavedGamesManager.Instance.DeleteSpanshotByName("SAVEGAME");
    }

    public void ShowUI()
    {
        GooglePlaySavedGamesManager.Instance.ShowSavedGamesUI("See My Saves", 2, true, true);
    }

    #endregion

    #region Actions

    IEnumerator MakeScreenshotAndSaveGameData()
    {
        // ReadPixels copies from the current render target, so waiting for the end of the frame
        // captures the finished frame.
        yield return new WaitForEndOfFrame();

        //Taking a screenshot from device;
        int width = Screen.width;
        int height = Screen.height;
        Texture2D Screenshot = new Texture2D(width, height, TextureFormat.RGB24, false);
        Screenshot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        Screenshot.Apply();

        string currentSaveName = "SAVEGAME";
        // The local save time becomes the snapshot description, which OnSaved, OnLoaded and the
        // conflict handler show as the cloud text.
        string description = DateTime.Now.ToString("MM/dd/yyyy H:mm:ss");
        // Removing before adding keeps exactly one OnSaved subscription, even if Save runs again
        // before the previous result arrives.
        GooglePlaySavedGamesManager.ActionGameSaveResult -= OnSaved;
        GooglePlaySavedGamesManager.ActionGameSaveResult += OnSaved;

        long totalPlayedTime = 20000;
        GooglePlaySavedGamesManager.Instance.CreateNewSnapshot(currentSaveName, description, Screenshot, AccountMgr.Instance.Cloud.SetParsedData(), totalPlayedTime);


        UnityEngine.Object.Destroy(Screenshot);
    }

    /// <summary>
    /// Detaches itself first, so each subscription handles exactly one save result.
    /// </summary>
    void OnSaved(GP_SpanshotLoadResult result)
    {
        GooglePlaySavedGamesManager.ActionGameSaveResult -= OnSaved;

        if (result.IsSucceeded)
        {
            //설명으로 저장 시간 불러오기 
            UIMgr.Instance.bottomBar.option.SetCloudText(result.Snapshot.meta.Description);

            AccountMgr.Instance.Cloud.OnSaved();
        }
        else
        {
            AccountMgr.Instance.Cloud.OnSavedFail();
        }
    }


    /// <summary>
    /// Success only caches the snapshot, shows its save time and closes the popup; Load applies the
    /// data later. A failed load reuses the save-failure popup.
    /// </summary>
    void OnLoaded(GP_SpanshotLoadResult result)
    {

        if (result.IsSucceeded)
        {
            m_result = result;


            //설명으로 저장 시간 불러오기 
            UIMgr.Instance.bottomBar.option.SetCloudText(result.Snapshot.meta.Description);

            UIMgr.Instance.popup.CloseSystemPopup();
        }
        else
        {
            AccountMgr.Instance.Cloud.OnSavedFail();
        }

    }

    void OnRemoved(GP_DeleteSnapshotResult result)
    {
        if (result.IsSucceeded)
        {

        }
        else
        {

        }
    }


    void ActionConflict(GP_SnapshotConflict result)
    {
        Debug.Log("Conflict Detected: ");


        GP_Snapshot conflictSnapshpt = result.Snapshot;
        GP_Snapshot serverSnapshpt = result.ConflictingSnapshot;


        GP_Snapshot resolved = conflictSnapshpt;
        // Keeps whichever snapshot was modified later, and on equal timestamps result.Snapshot
        // wins. Example: timestamps 1000 and 2000 pick ConflictingSnapshot.
        if (conflictSnapshpt.meta.LastModifiedTimestamp < serverSnapshpt.meta.LastModifiedTimestamp)
        {
            resolved = serverSnapshpt;
        }

        result.Resolve(resolved);

        //설명으로 저장 시간 불러오기 
        UIMgr.Instance.bottomBar.option.SetCloudText(resolved.meta.Description);

        // Reports success after resolving, which closes any open system popup.
        AccountMgr.Instance.Cloud.OnSaved();
    }

    #endregion
}
