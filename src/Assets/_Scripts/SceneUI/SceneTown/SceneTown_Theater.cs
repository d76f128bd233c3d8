/*
 * Runs a theater visit as a state machine over curState, rewriting the dialog of a shared town
 * cartoon page at each step. Entering offers a paid movie or an ad. Paying cash walks through
 * three screen pages tracked by pageIndex, and after them a one-in-ten roll may grant a random
 * theater item on the next press. A finished ad skips straight to the closing state and, once the
 * player confirms the popup, adds one mana through a one-shot Popup.OnTouchYes handler. Ad events
 * are subscribed only while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SceneTown_Theater : BaseUI
{
    private Button btn_showMovie;
    private Button btn_showAds;
    private Button btn_goNextPage;

    private Image image_theater;
    private Text txt_thater;

    private eTOWN_STATE curState;
    /// <summary>
    /// Cash cost of one movie, checked against DataMgr.cash before it is deducted.
    /// </summary>
    private readonly double costMovie = 10000;

    private int randomNum;
    /// <summary>
    /// Which screen page of the movie is shown next, from 0 to 2.
    /// </summary>
    private int pageIndex;

    void OnEnable()
    {
        SetActiveFalseContents();

        Ads.finishedAds += finishedAds;
        Ads.failedAds += failedAds;
    }

    void OnDisable()
    {
        Ads.finishedAds -= finishedAds;
        Ads.failedAds -= failedAds;
    }

    public override void Init()
    {
        btn_showMovie = transform.FindChild("btn_showMovie").GetComponent<Button>();
        btn_showAds = transform.FindChild("btn_showAds").GetComponent<Button>();
        btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();

        image_theater = transform.FindChild("image_theater").GetComponent<Image>();
        // The screen text is a child of image_theater, so it appears and hides together with that
        // image.
        txt_thater = transform.FindChild("image_theater").FindChild("txt_theater").GetComponent<Text>();

        SetActiveFalseContents();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        btn_showMovie.onClick.AddListener(() => { ShowMovie(); });
        btn_showAds.onClick.AddListener(() => { ShowAds(); });
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
    }

    public void ShowMenu()
    {
        curState = eTOWN_STATE.enter;

        SetCartoon();
    }

    public void SetCartoon()
    {
        SetActiveFalseContents();

        Page theaterPage = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.theater].pageList[0];

        switch (curState)
        {
            case eTOWN_STATE.enter:
                // Reset here so every new visit starts the movie from its first page.
                pageIndex = 0;
                theaterPage.dialog = "오늘은 어떤 영화를 볼까나";
                curState = eTOWN_STATE.doing;
                btn_showMovie.gameObject.SetActive(true);
                btn_showAds.gameObject.SetActive(true);
                break;

            case eTOWN_STATE.doing:
                image_theater.gameObject.SetActive(true);
                btn_goNextPage.gameObject.SetActive(true);
                // Each press of next shows one page and then increments pageIndex: 0 is the start,
                // 1 is the movie playing, and 2 is the end, where the state becomes done.
                switch (pageIndex)
                {
                    case 0:
                        txt_thater.text = "시작";
                        theaterPage.dialog = "재밌겠다 두근두근";
                        break;

                    case 1:
                        txt_thater.text = "상영중";
                        theaterPage.dialog = "쿨....쿨...";
                        break;

                    case 2:
                        txt_thater.text = "끝";
                        theaterPage.dialog = "아 잘잤다!";
                        curState = eTOWN_STATE.done;
                        // Called after the state is set to done, so a winning roll can replace it
                        // with getItem and the next press awards the item instead of showing the
                        // closing line.
                        CheckGetItem();
                        break;
                }
                // After page 2 this becomes 3, but the state is already done or getItem, so the
                // doing branch is not entered again.
                pageIndex++;
                break;

            case eTOWN_STATE.getItem:
                image_theater.gameObject.SetActive(false);
                btn_goNextPage.gameObject.SetActive(true);
                GetNewItem();

                theaterPage.dialog = "아싸";
                curState = eTOWN_STATE.done;
                break;

            // Final state: further presses stay here and show only the closing line.
            case eTOWN_STATE.done:
                image_theater.gameObject.SetActive(false);
                theaterPage.dialog = "더이상 할일은 없겠지";
                break;
        }

        CartoonMgr.Instance.townCartoon.SetCartoonToTown(theaterPage);
    }

    private void ShowMovie()
    {
        if (DataMgr.Instance.cash >= costMovie)
        {
            DataMgr.Instance.SubtractCash(costMovie);
            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.theater], "돈이 부족합니다");
        }
    }

    private void ShowAds()
    {
        DataMgr.Instance.ads.ShowAd();
    }

    private void CheckGetItem()
    {
        // Integer range 0–9, so an item is granted one time in ten.
        randomNum = UnityEngine.Random.Range(0, 10);

        if (randomNum == 0)
        {
            curState = eTOWN_STATE.getItem;
        }
    }

    private void GetNewItem()
    {
        // Picks a slot from THEATER_INDEX to THEATER_INDEX + THEATER_MAX - 1 in the house item
        // array.
        randomNum = BeggarItemData.THEATER_INDEX + UnityEngine.Random.Range(0, BeggarItemData.THEATER_MAX);

        BeggarItem beggaritem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];

        UIMgr.Instance.popup.ShowDefaultPopup(beggaritem.image_icon.sprite, "<color=orange><size=50>" + beggaritem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)");
        beggaritem.AddCount(1);
    }

    public void SetActiveFalseContents()
    {
        btn_showMovie.gameObject.SetActive(false);
        btn_showAds.gameObject.SetActive(false);
        btn_goNextPage.gameObject.SetActive(false);

        image_theater.gameObject.SetActive(false);
    }

    public void finishedAds()
    {
        // A finished ad ends the visit straight away, without the movie pages.
        curState = eTOWN_STATE.done;
        SetCartoon();

        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "<size=50>마나 1개획득</size>");
        // Mana is granted only when the player taps yes on the popup. GiveReward removes itself
        // before adding the mana, so a later yes on a different popup does not grant it again.
        Popup.OnTouchYes += GiveReward;
    }

    public void GiveReward()
    {
        Popup.OnTouchYes -= GiveReward;
        DataMgr.Instance.AddMana(1);
    }

    public void failedAds()
    {
        // A failed ad also ends the visit: the done branch re-enables no buttons, so the movie and
        // ad choices stay hidden until the menu is opened again.
        curState = eTOWN_STATE.done;

        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "<size=50>광고보기를 실패했습니다.</size>");

        SetCartoon();
    }
}
