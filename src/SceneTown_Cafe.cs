/*
 * Runs the town cafe scene as a small state machine over the cafe cartoon pages. Entering shows
 * page 0 with three purchase buttons. A paid purchase moves through pages 1 and 2 with a next-page
 * button, and reaching dialogIndex 3 stamps one coupon on a ten-slot card whose count lives in
 * DataMgr.Instance.town.cafeRepeatNum. When the card is full, the get-item button grants a random
 * cafe item, resets the count to zero and shows page 3. Every handler reads and advances the
 * shared state and dialogIndex, and OnEnable puts both back to the start.
 */
using UnityEngine.UI;
using UnityEngine;

public class SceneTown_Cafe : BaseUI
{
    Button[] btn_Arr;
    Button btn_goNextPage;
    Button btn_getItem;

    Image[] image_couponArr;
    Image image_bg;

    Transform couponParent;
    Text txt_currentRepeatNum;

    Page page;
    /// <summary>
    /// Tint for coupons not yet earned, full colour at 30% opacity; normal restores full opacity
    /// for earned ones.
    /// </summary>
    Color alpha = new Color(1, 1, 1, 0.3f);
    Color normal = new Color(1, 1, 1, 1);

    /// <summary>
    /// Step read by SetCartoon: 0 before entry, 1 while buying and reading the dialog, 3 after the
    /// reward; no case handles any other value.
    /// </summary>
    int state;
    /// <summary>
    /// Index into the cafe cartoon's pageList: 0 on entry, 1 and 2 for the dialog after a purchase,
    /// 3 means the coupon stamp is due.
    /// </summary>
    int dialogIndex;

    int randomNum;

    /// <summary>
    /// Each time the panel is shown, restarts at state 0 and hides the purchase buttons, coupon
    /// card and next-page button, so ShowMenu begins from page 0.
    /// </summary>
    void OnEnable()
    {
        state = 0;
        dialogIndex = 0;
        SetActiveButton(false);
        SetActiveCoupon(false);
        btn_goNextPage.gameObject.SetActive(false);
    }

    public override void Init()
    {
        couponParent = transform.FindChild("couponParent");

        // The three purchase buttons are the first three children of this transform, taken by
        // position, so they must stay first in the hierarchy.
        btn_Arr = new Button[3];
        for (int i = 0; i < btn_Arr.Length; i++)
        {
            btn_Arr[i] = transform.GetChild(i).GetComponent<Button>();
        }

        btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();
        btn_getItem = transform.FindChild("btn_getItem").GetComponent<Button>();

        image_bg = couponParent.FindChild("image_bg").GetComponent<Image>();

        txt_currentRepeatNum = couponParent.FindChild("image_couponInfo").FindChild("txt_currentRepeatNum").GetComponent<Text>();

        // Ten coupon images named coupon0 to coupon9 under couponParent/image_coupon; the length
        // 10 matches the cap in ShowCoupon.
        image_couponArr = new Image[10];
        for (int i = 0; i < image_couponArr.Length; i++)
        {
            image_couponArr[i] = couponParent.FindChild("image_coupon").
                FindChild("coupon" + i).GetComponent<Image>();
        }

        dialogIndex = 0;
        state = 0;
        btn_goNextPage.gameObject.SetActive(false);
        btn_getItem.gameObject.SetActive(false);

        SetActiveButton(false);
        SetActiveCoupon(false);

    }

    /// <summary>
    /// Shows or hides the three purchase buttons; does nothing while btn_Arr is still unset.
    /// </summary>
    void SetActiveButton(bool _check)
    {
        if (btn_Arr != null)
        {
            for (int i = 0; i < btn_Arr.Length; i++)
            {
                btn_Arr[i].gameObject.SetActive(_check);
            }
        }
    }

    /// <summary>
    /// Shows or hides the coupon card and repaints it from the saved count: every slot is dimmed
    /// first, then the first cafeRepeatNum slots get full colour, e.g. a count of 4 lights coupons
    /// 0-3 and leaves 4-9 dim. The count must not exceed 10, the array length.
    /// </summary>
    void SetActiveCoupon(bool _check)
    {
        if (image_couponArr != null)
        {
            for (int i = 0; i < image_couponArr.Length; i++)
            {
                image_couponArr[i].gameObject.SetActive(_check);
                image_couponArr[i].color = alpha;
            }

            for (int i = 0; i < DataMgr.Instance.town.cafeRepeatNum; i++)
            {
                image_couponArr[i].color = normal;
            }

            image_bg.gameObject.SetActive(_check);
            couponParent.gameObject.SetActive(_check);
            txt_currentRepeatNum.gameObject.SetActive(_check);
        }
    }

    /// <summary>
    /// Label shows the saved stamp count followed by a unit suffix.
    /// </summary>
    public override void SetText()
    {
        txt_currentRepeatNum.text = string.Empty + DataMgr.Instance.town.cafeRepeatNum + "회";
    }

    /// <summary>
    /// Entry point: hides next-page and get-item, then SetCartoon draws whatever step state holds,
    /// which is 0 after OnEnable.
    /// </summary>
    public void ShowMenu()
    {
        btn_goNextPage.gameObject.SetActive(false);
        btn_getItem.gameObject.SetActive(false);
        SetCartoon();
    }

    public override void SetButton()
    {
        // All three purchase buttons behave alike: they charge the cafe price and, only if that
        // succeeds, advance to dialog page 1.
        btn_Arr[0].onClick.AddListener(() =>
        {
            if (AddCafeRepeatNum())
                SetCartoon();
        });

        btn_Arr[1].onClick.AddListener(() =>
        {
            if (AddCafeRepeatNum())
                SetCartoon();
        });

        btn_Arr[2].onClick.AddListener(() =>
        {
            if (AddCafeRepeatNum())
                SetCartoon();
        });

        // Moves one page on; the cap stops dialogIndex at 3, where SetCartoon hands over to
        // ShowCoupon instead of reading a page.
        btn_goNextPage.onClick.AddListener(() =>
        {
            if (dialogIndex <= 2)
            {
                dialogIndex++;
            }

            SetCartoon();
        });

        // Jumping to state 3 makes SetCartoon grant the reward and reset the card.
        btn_getItem.onClick.AddListener(() =>
        {
            state = 3;
            SetCartoon();
        });
    }

    public void SetCartoon()
    {
        switch (state)
        {
            // Draws page dialogIndex (0 after OnEnable), shows the purchase buttons and sets
            // dialogIndex 1 and state 1, so the SetCartoon after a purchase shows page 1.
            case 0:
                {
                    page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.cafe].pageList[dialogIndex];
                    SetActiveButton(true);
                    dialogIndex = 1;
                    state = 1;
                    CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                }
                break;
            case 1:
                {
                    // Pages 1 and 2 swap the purchase buttons for the next-page button.
                    if (dialogIndex <= 2)
                    {
                        page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.cafe].pageList[dialogIndex];
                        SetActiveButton(false);
                        btn_goNextPage.gameObject.SetActive(true);
                    }
                    else if (dialogIndex == 3)
                    {
                        // At index 3 no new page is read, so page still holds page 2 and is drawn
                        // again under the coupon card.
                        ShowCoupon();
                    }

                    CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                }
                break;
            case 3:
                {
                    // Reached only from the get-item button: dialogIndex is still 3, so page 3 is
                    // shown, the card is emptied and redrawn all dim, and dialogIndex returns to 0
                    // while state stays 3.
                    GetNewItem();
                    btn_getItem.gameObject.SetActive(false);

                    page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.cafe].pageList[dialogIndex];

                    DataMgr.Instance.town.cafeRepeatNum = 0;
                    SetText();

                    SetActiveCoupon(true);
                    CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                    dialogIndex = 0;
                }
                break;
        }
    }

    /// <summary>
    /// Charges a flat 10000 from cash; with less it shows the cafe icon with a shortage message and
    /// returns false, so the caller does not advance.
    /// </summary>
    public bool AddCafeRepeatNum()
    {
        if (DataMgr.Instance.cash >= 10000d)
        {
            DataMgr.Instance.cash -= 10000d;
            return true;
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.cafe], "돈이 부족합니다");
            return false;
        }
    }

    /// <summary>
    /// Adds one stamp, capped at 10, then shows the card, hides next-page and refreshes the label.
    /// The get-item button appears only when the count is exactly 10; with a full card, further
    /// visits keep it at 10 and offer the button again.
    /// </summary>
    public void ShowCoupon()
    {
        if (dialogIndex == 3)
        {
            if (DataMgr.Instance.town.cafeRepeatNum < 10)
            {
                DataMgr.Instance.town.cafeRepeatNum++;
            }

            SetActiveCoupon(true);
            btn_goNextPage.gameObject.SetActive(false);

            SetText();

            if (DataMgr.Instance.town.cafeRepeatNum == 10)
            {
                btn_getItem.gameObject.SetActive(true);
            }
        }
    }

    void GetNewItem()
    {
        // Random.Range with ints excludes the upper bound, so the index falls in CAFE_INDEX to
        // CAFE_INDEX + CAFE_MAX - 1 of beggarItemArr.
        randomNum = BeggarItemData.CAFE_INDEX + Random.Range(0, BeggarItemData.CAFE_MAX);
        BeggarItem beggarItem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];

        UIMgr.Instance.popup.ShowDefaultPopup(beggarItem.image_icon.sprite, "<color=orange><size=50>" + beggarItem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)");

        // Adds one to that item's stored count after the popup is shown.
        beggarItem.AddCount(1);

        btn_getItem.gameObject.SetActive(false);
    }
}
