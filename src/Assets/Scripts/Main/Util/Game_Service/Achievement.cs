/// <summary>
/// Unlocks game-service achievements. Send casts each index below the eACHIEVEMENT member count to
/// the enum, so the members must be numbered from 0 with no gaps, and unlocks an achievement only
/// if Check returns true. ShowUI logs in through AccountMgr first when not connected.
/// </summary>
public class Achievement
{
    AccountMgr accountMgr;
    public int count = System.Enum.GetValues(typeof(eACHIEVEMENT)).Length;

    public Achievement(AccountMgr _accountMgr)
    {
        accountMgr = _accountMgr;
    }

    string GetID(eACHIEVEMENT ID)
    {
        // IDs are 1-based: enum value 0 maps to "new achievment1".
        return "new achievment" + ((int)ID + 1);
    }

    public void Send()
    {
        for (int i = 0; i < count; i++)
        {
            Send((eACHIEVEMENT)i);
        }
    }

    public void Send(eACHIEVEMENT ID)
    {
        if(Check(ID))
        UM_GameServiceManager.Instance.UnlockAchievement(GetID(ID));
    }

    public void ShowUI()
    {
        if (accountMgr.isConnected)
        {
            UM_GameServiceManager.Instance.ShowAchievementsUI();
        }
        else
        {
            accountMgr.LoginWithAction(UM_GameServiceManager.Instance.ShowAchievementsUI);
        }
    }

    public void Reset()
    {
        UM_GameServiceManager.Instance.ResetAchievements();
    }

    public bool Check(eACHIEVEMENT ID)
    {
        return false;
    }


}
