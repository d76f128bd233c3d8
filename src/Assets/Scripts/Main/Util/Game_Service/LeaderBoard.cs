/// <summary>
/// Submits leaderboard scores to the game service and opens its leaderboard screen, logging in
/// through AccountMgr first when not connected. Send walks eLeaderBoard values 0 to count-1, and
/// only Score has a value, which is taken from cash.
/// </summary>
public class LeaderBoard
{
    AccountMgr accountMgr;
    public int count = 1;

    public LeaderBoard(AccountMgr _accountMgr)
    {
        accountMgr = _accountMgr;
    }

    string GetID(eLeaderBoard ID)
    {
        // Enum value 0 maps to "new leaderboard1".
        return "new leaderboard" + (int)(ID + 1);
    }

    public void Send()
    {
        for (int i = 0; i < count; i++)
        {
            Send((eLeaderBoard)i);
        }
    }

    public void Send(eLeaderBoard ID)
    {
        UM_GameServiceManager.Instance.SubmitScore(GetID(ID), GetVaule(ID));
    }

    public void ShowUI()
    {
        if (accountMgr.isConnected)
        {
            UM_GameServiceManager.Instance.ShowLeaderBoardsUI();
        }
        else
        {
            accountMgr.LoginWithAction(UM_GameServiceManager.Instance.ShowLeaderBoardsUI);
        }
    }


    long GetVaule(eLeaderBoard leaderboardID)
    {
        switch(leaderboardID)
        {
            case eLeaderBoard.Score:
                // Converting through double truncates cash to a whole long.
                return (long)(double)DataMgr.Instance.cash;
        }
        return 0;
    }

}
