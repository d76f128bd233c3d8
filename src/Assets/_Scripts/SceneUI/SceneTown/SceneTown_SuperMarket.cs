/*
 * Drives a supermarket visit as a small state machine over curState, rewriting the dialog of one
 * shared town cartoon page at each step and then showing it. Entering shows the three food
 * buttons. Buying a food deducts its cash cost and moves on to an eating line chosen by itemIndex,
 * and the next-page button then moves to a closing line. On entry, a one-in-ten roll can turn the
 * first purchase into an item reward, which adds one to a random supermarket item in the house
 * data before the eating line is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SceneTown_SuperMarket : BaseUI
{
    private Button[] btn_buyFoodArr = new Button[3];
    /// <summary>
    /// Prices match btn_buyFoodArr by index: 0 costs 1000, 1 costs 1500 and 2 costs 2000.
    /// </summary>
    private readonly double[] costFoodArr = { 1000, 1500, 2000 };
    private Button btn_goNextPage;

    private int itemIndex;
    private eTOWN_STATE curState;

    private int randomNum;

    void OnEnable()
    {
        SetActiveFalseContents();
    }

    public override void Init()
    {
        btn_buyFoodArr[0] = transform.FindChild("btn_buyKimbob").GetComponent<Button>();
        btn_buyFoodArr[1] = transform.FindChild("btn_buyNoodle").GetComponent<Button>();
        btn_buyFoodArr[2] = transform.FindChild("btn_buyHotba").GetComponent<Button>();
        btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();

        SetActiveFalseContents();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        for (int i = 0; i < btn_buyFoodArr.Length; i++)
        {
            // Copies the loop variable so each listener keeps its own index; capturing i directly
            // would leave all three listeners with the value i has after the loop ends.
            int tmp = i;
            btn_buyFoodArr[i].onClick.AddListener(() => { BuyFood(tmp); });
        }
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
    }

    public void ShowMenu()
    {
        // Restarts the visit from the beginning each time the menu is opened.
        curState = eTOWN_STATE.enter;

        SetCartoon();
    }

    public void SetCartoon()
    {
        // Every step starts with all buttons hidden and re-enables only the ones that step needs.
        SetActiveFalseContents();

        // The same page object is reused for every step, so its dialog is overwritten in place
        // before the page is handed to the town cartoon.
        Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.supermarket].pageList[0];

        switch (curState)
        {
            case eTOWN_STATE.enter:
                for (int i = 0; i < btn_buyFoodArr.Length; i++)
                {
                    btn_buyFoodArr[i].gameObject.SetActive(true);
                }
                page.dialog = "오늘은 뭘 먹을까";
                // Set to doing before CheckGetItem is called, so a winning roll can override it
                // with getItem.
                curState = eTOWN_STATE.doing;
                CheckGetItem();
                break;

            // Reached on the first purchase after a winning roll. It sets doing again, so the
            // following next-page press shows the eating line for itemIndex.
            case eTOWN_STATE.getItem:
                GetNewItem();
                btn_goNextPage.gameObject.SetActive(true);

                page.dialog = "아싸";
                curState = eTOWN_STATE.doing;
                break;

            // Shows the eating line for the bought food, 0 to 2, then marks the visit done.
            case eTOWN_STATE.doing:
                btn_goNextPage.gameObject.SetActive(true);
                switch (itemIndex)
                {
                    case 0:
                        page.dialog = "쩝쩝...쩝쩝쩝....";
                        break;

                    case 1:
                        page.dialog = "후루룩...하아...뜨거...후루루룩...";
                        break;

                    case 2:
                        page.dialog = "냠냠...쩝쩝...";
                        break;
                }

                curState = eTOWN_STATE.done;
                break;

            case eTOWN_STATE.done:
                page.dialog = "더이상 할일은 없겠지";
                break;
        }

        CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
    }

    private void BuyFood(int _index)
    {

        if (DataMgr.Instance.cash >= costFoodArr[_index])
        {
            DataMgr.Instance.SubtractCash(costFoodArr[_index]);

            itemIndex = _index;

            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.superMarket], "돈이 부족합니다");
        }
    }

    private void CheckGetItem()
    {
        // Random.Range with integers excludes the upper bound, so the values run 0–9 and only 0
        // (one time in ten) grants an item.
        randomNum = UnityEngine.Random.Range(0, 10);

        if (randomNum == 0)
        {
            curState = eTOWN_STATE.getItem;
        }
    }

    private void GetNewItem()
    {
        // Picks one slot in the supermarket range of the house item array, from SUPERMARKET_INDEX
        // up to SUPERMARKET_INDEX + SUPERMARKET_MAX - 1.
        randomNum = BeggarItemData.SUPERMARKET_INDEX + UnityEngine.Random.Range(0, BeggarItemData.SUPERMARKET_MAX);

        BeggarItem beggaritem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];

        UIMgr.Instance.popup.ShowDefaultPopup(beggaritem.image_icon.sprite, "<color=orange><size=50>" + beggaritem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)");
        beggaritem.AddCount(1);
    }

    public void SetActiveFalseContents()
    {
        for (int i = 0; i < btn_buyFoodArr.Length; i++)
        {
            btn_buyFoodArr[i].gameObject.SetActive(false);
        }
        btn_goNextPage.gameObject.SetActive(false);
    }
}
