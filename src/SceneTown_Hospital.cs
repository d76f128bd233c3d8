/*
 * Runs the hospital scene as a cartoon sequence driven by curState and pageIndex. Entering shows
 * three paid treatment buttons; a paid click starts a four-line scripted exchange advanced by the
 * next-page button, and after the last line a one-in-ten roll may grant a random hospital item
 * before the scene settles in its done state. Each SetCartoon call first hides all buttons, turns
 * on only those the current case needs, edits page 0 of the hospital cartoon and draws it.
 * ShowMenu is the entry point that resets curState to enter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_Hospital : BaseUI
{
    Button btn_hospital1;
    Button btn_hospital2;
    Button btn_hospital3;
    Button btn_goNextPage;
    /// <summary>
    /// Step of the sequence, enter, doing, getItem or done; each SetCartoon call reads it and
    /// usually moves it on.
    /// </summary>
    eTOWN_STATE curState;

    int randomNum;
    /// <summary>
    /// Next line of the treatment exchange, 0 to 3.
    /// </summary>
    int pageIndex;

    /// <summary>
    /// All three treatments share one price and the same flow; only the button differs.
    /// </summary>
    readonly double costHospital1 = 10000d;
    readonly double costHospital2 = 10000d;
    readonly double costHospital3 = 10000d;

    void OnEnable()
    {
        SetActiveFalseContents();
    }

    public override void Init()
    {
        btn_hospital1 = transform.FindChild("btn_hospital1").GetComponent<Button>();
        btn_hospital2 = transform.FindChild("btn_hospital2").GetComponent<Button>();
        btn_hospital3 = transform.FindChild("btn_hospital3").GetComponent<Button>();

        btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();
        SetActiveFalseContents();
    }

    public override void SetText()
    {

    }

    public override void SetButton()
    {
        btn_hospital1.onClick.AddListener(() =>
        {
            onClickHospital1();
        });

        btn_hospital2.onClick.AddListener(() =>
        {
            onClickHospital2();
        });

        btn_hospital3.onClick.AddListener(() =>
        {
            onClickHospital3();
        });

        btn_goNextPage.onClick.AddListener(() =>
        {
            SetCartoon();
        });
    }

    public void ShowMenu()
    {
        curState = eTOWN_STATE.enter;
        SetCartoon();
    }

    public void SetCartoon()
    {
        // Hides everything first so each case shows only its own buttons; done shows none, so the
        // scene stays there until ShowMenu.
        SetActiveFalseContents();
        Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.hospital].pageList[0];
        switch (curState)
        {
            // Resets pageIndex and offers the three treatments; the next SetCartoon comes from a
            // paid click.
            case eTOWN_STATE.enter:
                {
                    pageIndex = 0;
                    page.dialog = "건강은 미리미리 챙겨야해";
                    curState = eTOWN_STATE.doing;
                    btn_hospital1.gameObject.SetActive(true);
                    btn_hospital2.gameObject.SetActive(true);
                    btn_hospital3.gameObject.SetActive(true);
                }
                break;

            // Each press shows one line and increments pageIndex; at 3 it shows the last line,
            // sets done and may switch to getItem, then pageIndex becomes 4 and is not read again
            // until enter resets it.
            case eTOWN_STATE.doing:
                {
                    btn_goNextPage.gameObject.SetActive(true);
                    switch (pageIndex)
                    {
                        case 0:
                            {
                                page.spriteCharacter = string.Empty;
                                page.characterName = "간호원";
                                page.dialog = "엉덩이 내미세요";
                            }
                            break;

                        case 1:
                            {
                                page.spriteCharacter = "beggar_0";
                                page.characterName = "사장거지";
                                page.dialog = "헉! 주..주사바늘이 너무 큰거 아닌가요?";
                            }
                            break;

                        case 2:
                            {
                                page.spriteCharacter = string.Empty;
                                page.characterName = "간호원";
                                page.dialog = "다 됐습니다!";
                            }
                            break;

                        case 3:
                            {
                                page.spriteCharacter = "beggar_0";
                                page.characterName = "사장거지";
                                page.dialog = "아야야..너무아프다...";
                                curState = eTOWN_STATE.done;
                                CheckGetItem();
                            }
                            break;
                    }

                    pageIndex++;
                }
                break;

            // Reached only when CheckGetItem's roll hit; grants the item and moves to done,
            // keeping next-page visible for one more press.
            case eTOWN_STATE.getItem:
                {
                    btn_goNextPage.gameObject.SetActive(true);
                    GetNewItem();
                    page.dialog = "아싸";
                    curState = eTOWN_STATE.done;
                }
                break;

            case eTOWN_STATE.done:
                {
                    page.dialog = "더이상 할일은 없겠지";
                }
                break;
        }

        CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
    }

    /// <summary>
    /// Charges the price and starts the exchange at pageIndex 0; with too little cash only a popup
    /// with the hospital icon appears.
    /// </summary>
    void onClickHospital1()
    {
        if (DataMgr.Instance.cash >= costHospital1)
        {
            DataMgr.Instance.SubtractCash(costHospital1);
            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.hospital], "돈이 부족합니다");
        }
    }

    void onClickHospital2()
    {
        if (DataMgr.Instance.cash >= costHospital2)
        {
            DataMgr.Instance.SubtractCash(costHospital2);
            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.hospital], "돈이 부족합니다");
        }
    }

    void onClickHospital3()
    {
        if (DataMgr.Instance.cash >= costHospital3)
        {
            DataMgr.Instance.SubtractCash(costHospital3);
            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.hospital], "돈이 부족합니다");
        }
    }

    /// <summary>
    /// Random.Range(0, 10) gives 0 to 9, so the item path is taken with a chance of 1 in 10;
    /// otherwise curState stays done.
    /// </summary>
    void CheckGetItem()
    {
        randomNum = Random.Range(0, 10);

        if (randomNum == 0)
        {
            curState = eTOWN_STATE.getItem;
        }
    }

    void GetNewItem()
    {
        // The int upper bound is exclusive, so the index lies in HOSPITAL_INDEX to HOSPITAL_INDEX
        // + HOSPITAL_MAX - 1.
        randomNum = BeggarItemData.HOSPITAL_INDEX + Random.Range(0, BeggarItemData.HOSPITAL_MAX);
        BeggarItem beggarItem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];

        UIMgr.Instance.popup.ShowDefaultPopup(beggarItem.image_icon.sprite, "<color=orange><size=50>" + beggarItem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)");

        beggarItem.AddCount(1);
    }

    /// <summary>
    /// Hides the three treatment buttons and the next-page button; OnEnable, Init and every
    /// SetCartoon call use it.
    /// </summary>
    public void SetActiveFalseContents()
    {
        btn_hospital1.gameObject.SetActive(false);
        btn_hospital2.gameObject.SetActive(false);
        btn_hospital3.gameObject.SetActive(false);
        btn_goNextPage.gameObject.SetActive(false);
    }
}
