/*
 * Runs the PC cafe visit. ShowMenu sets the enter state, shows the first cartoon page and turns on
 * the minigame button. Pressing that button moves the visit to done and calls CreateGame on the
 * LeagueOverwatchLegend child. StopAllGame cancels that component's invokes and coroutines and
 * updates the minigame flags on InputMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_PcCafe : BaseUI
{
    private Button btn_miniGame1; // 미니겜1버튼
    private Button btn_goNextPage;  // 다음페이지(옆)
    private LeagueOverwatchLegend leagueOverwatchLegend;

    private eTOWN_STATE curState;

    void OnEnable()
    {
        SetActiveFalseContents();
    }

    public override void Init()
    {
        btn_miniGame1 = transform.FindChild("btn_miniGame1").GetComponent<Button>();
        btn_goNextPage  = transform.FindChild("btn_goNextPage").GetComponent<Button>();
        leagueOverwatchLegend = transform.FindChild("leagueOverwatchLegend").GetComponent<LeagueOverwatchLegend>();

        SetActiveFalseContents();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        // SetCartoon runs before CreateGame and hides the minigame object along with the buttons.
        btn_miniGame1.onClick.AddListener(() => { SetCartoon(); leagueOverwatchLegend.CreateGame();});
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
    }

    public void ShowMenu()
    {
        curState = eTOWN_STATE.enter;
        SetCartoon();
        // The button is turned on after SetCartoon, because SetCartoon hides all contents first.
        btn_miniGame1.gameObject.SetActive( true );
    }

    public void SetCartoon()
    {
        SetActiveFalseContents();
        Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.pccafe].pageList[0];
        switch (curState)
        {
            case eTOWN_STATE.enter:
                page.dialog = "오늘은 어떤 게임을 해볼까";
                curState = eTOWN_STATE.done;
                break;

            case eTOWN_STATE.done:
                page.dialog = "피씨방 시간이 끝났네, 더이상 할일은 없겠지";
                break;
        }
        CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
    }

    // Util
    public void SetActiveFalseContents()
    {
        // Nothing happens until Init has assigned the fields, since OnEnable also calls this
        // method.
        if (btn_miniGame1 != null)
        {
            btn_miniGame1.gameObject.SetActive( false );
            btn_goNextPage.gameObject.SetActive( false );
            leagueOverwatchLegend.gameObject.SetActive( false );
        }
    }

    public void StopAllGame()
    {
        leagueOverwatchLegend.CancelInvoke();
        leagueOverwatchLegend.StopAllCoroutines();
        // Stopping a game clears the minigame flag and sets blockInput to true on InputMgr.
        InputMgr.Instance.isMiniGame = false;
        InputMgr.Instance.blockInput = true;
    }
    
}
