/*
 * Runs the fortune-teller scene: it loads two lists of text lines from JSON and offers two paid
 * draws, one from a fortune list and one from a lunch-menu list, each showing a random line under
 * a title. state picks the cartoon caption: 0 shows the opening line with both buttons, 1 shows
 * the reaction after a draw. OnEnable returns to state 0 with everything hidden, and ShowMenu then
 * draws the opening page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_Fortune : BaseUI
{
    /// <summary>
    /// Shapes for JsonUtility: each JSON file must hold an elementList array of objects with a
    /// dialog string.
    /// </summary>
    [System.Serializable]
    public class Element
    {
        public string dialog;
    }

    [System.Serializable]
    public class ElementData
    {
        public List<Element> elementList;
    }

    /// <summary>
    /// Index 0 is the fortune list and index 1 the lunch-menu list.
    /// </summary>
    public TextAsset[] jsonFile;
    ElementData fortuneData;
    ElementData menuData;

    int state;

    Button btn_purchaseFortune;
    Button btn_choiceMenu;

    Text txt_dialog;
    Text txt_title;

    Image image_bg;

    Page page;

    int randNum;

    void OnEnable()
    {
        state = 0;
        SetActiveButton(false);
        SetActiveResult(false);
    }

    public override void Init()
    {
        fortuneData = JsonUtility.FromJson<ElementData>(jsonFile[0].text);
        menuData = JsonUtility.FromJson<ElementData>(jsonFile[1].text);

        btn_purchaseFortune = transform.FindChild("btn_purchase").GetComponent<Button>();
        btn_choiceMenu = transform.FindChild("btn_choiceMenu").GetComponent<Button>();

        txt_dialog = transform.FindChild("txt_dialog").GetComponent<Text>();
        txt_title = transform.FindChild("txt_title").GetComponent<Text>();
        image_bg = transform.FindChild("image_bg").GetComponent<Image>();

        SetActiveButton(false);
        SetActiveResult(false);
    }

    /// <summary>
    /// Skips while both buttons are still unset before Init.
    /// </summary>
    void SetActiveButton(bool _check)
    {
        if (btn_purchaseFortune != null || btn_choiceMenu != null)
        {
            btn_purchaseFortune.gameObject.SetActive(_check);
            btn_choiceMenu.gameObject.SetActive(_check);
        }
    }

    /// <summary>
    /// Shows or hides the result title, text and background together.
    /// </summary>
    void SetActiveResult(bool _check)
    {
        if (txt_dialog != null)
        {
            txt_dialog.gameObject.SetActive(_check);
            txt_title.gameObject.SetActive(_check);
            image_bg.gameObject.SetActive(_check);
        }
    }

    public override void SetText()
    {

    }

    public void ShowMenu()
    {
        SetCartoon();
    }

    public override void SetButton()
    {
        // PurchaseFortune and ChoiceMenu already call SetCartoon on success; this second call
        // redraws the same state, and after a failed purchase it redraws the current one.
        btn_purchaseFortune.onClick.AddListener(() =>
        {
            PurchaseFortune();
            SetCartoon();
        });

        btn_choiceMenu.onClick.AddListener(() =>
        {
            ChoiceMenu();
            SetCartoon();
        });
    }

    /// <summary>
    /// Both states reuse page 0 of the fortune cartoon and only replace its dialog before drawing
    /// it.
    /// </summary>
    public void SetCartoon()
    {
        page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.fortune].pageList[0];

        switch (state)
        {
            case 0:
                {
                    page.dialog = "심심한데 운세나 한번...";
                    SetActiveButton(true);
                    CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                }
                break;

            case 1:
                {
                    page.dialog = "음... 그렇구나";
                    CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                }
                break;
        }
    }

    /// <summary>
    /// Costs 50000 through SubtractCash; with less cash nothing happens and no popup appears. The
    /// int Random.Range excludes Count, so any list entry can be picked.
    /// </summary>
    public void PurchaseFortune()
    {
        if (DataMgr.Instance.cash >= 50000d)
        {
            DataMgr.Instance.SubtractCash(50000d);
            randNum = Random.Range(0, fortuneData.elementList.Count);
            txt_title.text = "오늘의 운세";
            txt_dialog.text = fortuneData.elementList[randNum].dialog;
            state = 1;
            SetActiveResult(true);
            SetActiveButton(false);
            SetCartoon();
        }
    }

    /// <summary>
    /// Same draw from the menu list for 100, but a shortage shows the fortune icon with a message.
    /// </summary>
    public void ChoiceMenu()
    {
        if (DataMgr.Instance.cash >= 100d)
        {
            DataMgr.Instance.SubtractCash(100d);
            randNum = Random.Range(0, menuData.elementList.Count);
            txt_title.text = "오늘 행운의 점심메뉴";
            txt_dialog.text = menuData.elementList[randNum].dialog;
            state = 1;
            SetActiveResult(true);
            SetActiveButton(false);
            SetCartoon();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.fortune], "돈이 부족합니다");
        }
    }
}
