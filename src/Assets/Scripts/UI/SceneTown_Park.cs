/*
 * Runs a park visit through the same enter, doing, getItem and done states as the library, but
 * with no book panel. The exercise button moves from enter to doing. After that, the next-page
 * button either awards a random park item, with even odds, or ends at done. Each step sets the
 * dialog of the park cartoon's first page and passes it to townCartoon.SetCartoonToTown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_Park : BaseUI
{
    private Button btn_doExercise;
    private Button btn_goNextPage;  // 다음페이지(옆)

    private eTOWN_STATE curState;

    private int randomNum;

    void OnEnable()
    {
        SetActiveFalseContents();
    }

    public override void Init()
    {
        btn_doExercise = transform.FindChild("btn_doExercise").GetComponent<Button>();
        btn_goNextPage  = transform.FindChild("btn_goNextPage").GetComponent<Button>();

        SetActiveFalseContents();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        btn_doExercise.onClick.AddListener(() => { DoExercise(); });
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
    }

    public void ShowMenu()
    {
        curState = eTOWN_STATE.enter;
        SetCartoon();
    }

    public void SetCartoon()
    {
        // Both buttons are hidden first, and each state turns back on only the one it needs.
        SetActiveFalseContents();
        Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.park].pageList[0];
        switch (curState)
        {
            case eTOWN_STATE.enter:
                btn_doExercise.gameObject.SetActive( true );
                page.dialog = "날씨도 좋은데 공원 산책이라도 해볼까\n어딘가 동전이라도 떨어져있을지도 몰라";
                curState = eTOWN_STATE.doing;
                break;

            case eTOWN_STATE.doing:
                btn_goNextPage.gameObject.SetActive( true );
                page.dialog = "날이 참 좋구나";
                // Done is set before CheckGetItem so that a roll of 0 can replace it with getItem.
                curState = eTOWN_STATE.done;
                CheckGetItem();
                break;

            case eTOWN_STATE.getItem:
                btn_goNextPage.gameObject.SetActive( true );
                GetNewItem();
                page.dialog = "아싸";
                curState = eTOWN_STATE.done;
                break;

            case eTOWN_STATE.done:
                page.dialog = "더이상 할일은 없겠지";
                break;
        }
        CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
    }

    // Util

    private void DoExercise()
    {
        SetCartoon();
    }

    private void CheckGetItem()
    {
        // The result is 0 or 1, giving a one-in-two chance of the item page.
        randomNum = Random.Range( 0, 2 );
        if ( randomNum == 0 )
        {
            curState = eTOWN_STATE.getItem;
        }
    }

    /// <summary>
    /// 확률로..
    /// </summary>
    private void GetNewItem()
    {
        // The item index falls in PARK_INDEX to PARK_INDEX+PARK_MAX-1 within beggarItemArr.
        randomNum = BeggarItemData.PARK_INDEX + Random.Range( 0, BeggarItemData.PARK_MAX );
        BeggarItem beggarItem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];
        UIMgr.Instance.popup.ShowDefaultPopup( beggarItem.image_icon.sprite, "<color=orange><size=50>" + beggarItem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)" );
        // The count goes up by one after the popup that names the item.
        beggarItem.AddCount( 1 );
    }

    public void SetActiveFalseContents()
    {
        btn_doExercise.gameObject.SetActive( false );
        btn_goNextPage.gameObject.SetActive( false );
    }
    
}
