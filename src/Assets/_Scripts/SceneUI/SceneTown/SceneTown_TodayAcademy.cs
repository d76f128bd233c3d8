/*
 * Shows the academy's question-and-answer feature. Init parses three JSON text assets into lists
 * of question and answer entries, one list per category. The first SetCartoon call shows an intro
 * page after ShowMenu has revealed the three category buttons. Picking a category draws a random
 * entry into the question and answer texts and plays that category's page sequence from a separate
 * cartoon file, with the next button stepping dialogIndex up to the last page. state, dialogIndex,
 * pressButtonIndex and randDialogCheck carry progress between calls, and SetEnter clears them
 * whenever the panel is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SceneTown_TodayAcademy : BaseUI
{
    /// <summary>
    /// Needs at least three assets in category order, because Init reads indices 0–2.
    /// </summary>
    public TextAsset[] fileArr;
    public jsonData[] gagDataArr;


    private Button btn_gag;
    private Button btn_wiseSaying;
    private Button btn_conversation;
    private Button btn_goNextPage;

    private Text txt_question;
    private Text txt_answer;

    public Transform townCartoon;

    /// <summary>
    /// Ensures the random entry is drawn only once per visit rather than on every next-page press.
    /// </summary>
    private bool randDialogCheck;
    /// <summary>
    /// 0 before the intro page is shown and 1 afterwards; SetCartoon switches on this value.
    /// </summary>
    private int state;
    private int dialogIndex;
    /// <summary>
    /// Category picked by the player, from 0 to 2. It indexes both gagDataArr and the cartoon list
    /// of the execute file.
    /// </summary>
    private int pressButtonIndex;
    private int randNum;

    private Page page;

    void OnEnable()
    {
        SetEnter();
    }

    public override void Init()
    {
        gagDataArr = new jsonData[3];

        for (int i = 0; i < 3; i++)
        {
            // Each asset's text is parsed separately, so gagDataArr[i] holds the entries for
            // category i.
            gagDataArr[i] = JsonUtility.FromJson<jsonData>(fileArr[i].text);
        }

        townCartoon = UIMgr.Instance.transform.FindChild("sceneTown").FindChild("townCartoon");

        btn_gag = transform.FindChild("btn_gag").GetComponent<Button>();
        btn_wiseSaying = transform.FindChild("btn_wiseSaying").GetComponent<Button>();
        btn_conversation = transform.FindChild("btn_conversation").GetComponent<Button>();
        btn_goNextPage = transform.FindChild("btn_goNextPage").GetComponent<Button>();

        txt_question = transform.FindChild("txt_question").GetComponent<Text>();
        txt_answer = transform.FindChild("txt_answer").GetComponent<Text>();

        SetEnter();
    }

    private void SetEnter()
    {
        state = 0;
        randNum = 0;
        dialogIndex = 0;
        pressButtonIndex = 0;

        randDialogCheck = false;

        // Init assigns the buttons, so if OnEnable runs before Init this skips the toggling
        // instead of touching unset references.
        if (btn_gag != null)
        {
            ButtonSetActive(false);
            TextSetActive(false);
        }
    }

    private void ButtonSetActive(bool _active)
    {
        btn_gag.gameObject.SetActive(_active);
        btn_wiseSaying.gameObject.SetActive(_active);
        btn_conversation.gameObject.SetActive(_active);
        btn_goNextPage.gameObject.SetActive(_active);
    }

    private void TextSetActive(bool _active)
    {
        txt_question.gameObject.SetActive(_active);
        txt_answer.gameObject.SetActive(_active);
    }

    public override void SetText()
    {
    }

    public void ShowMenu()
    {
        // This also shows the next button; the first step of SetCartoon hides it again.
        ButtonSetActive(true);

        SetCartoon();
    }

    public override void SetButton()
    {
        btn_gag.onClick.AddListener(() =>
        {
            pressButtonIndex = 0;

            SetCartoon();
        });

        btn_wiseSaying.onClick.AddListener(() =>
        {
            pressButtonIndex = 1;

            SetCartoon();
        });

        btn_conversation.onClick.AddListener(() =>
        {
            pressButtonIndex = 2;

            SetCartoon();
        });

        // 문제 풀이 다음
        btn_goNextPage.onClick.AddListener(() =>
        {
            // Increments only while dialogIndex is below the page count. SetActiveNextButton hides
            // the button on the last page anyway, so the index stays within the list.
            if (dialogIndex < CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList.Count)
            {
                dialogIndex++;
            }

            SetCartoon();
        });
    }

    private void SelectRandDialog(int _buttonIndex)
    {
        // Integer Random.Range excludes the upper bound, so randNum is a valid index from 0 to
        // Count - 1.
        randNum = UnityEngine.Random.Range(0, gagDataArr[_buttonIndex].elementList.Count);

        txt_question.text = gagDataArr[_buttonIndex].elementList[randNum].dialog;

        if (_buttonIndex == 0)
        {
            txt_answer.text = gagDataArr[_buttonIndex].elementList[randNum].answer;
        }
        else if (_buttonIndex == 1)
        {
            txt_answer.text = gagDataArr[_buttonIndex].elementList[randNum].answer;
        }
        else if (_buttonIndex == 2)
        {
            txt_answer.text = gagDataArr[_buttonIndex].elementList[randNum].answer;
        }
    }

    public void SetCartoon()
    {
        switch (state)
        {
            case 0:
                page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.todayAcademy].pageList[0];
                btn_goNextPage.gameObject.SetActive(false);
                state = 1;
                CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                break;

            case 1:
                // Category pages come from a separate cartoon file, indexed by the chosen category
                // and the current step.
                page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList[dialogIndex];

                // On the first entry after a category press, swaps the category buttons for the
                // question and answer texts.
                if (randDialogCheck == false)
                {
                    randDialogCheck = true;
                    TextSetActive(true);
                    ButtonSetActive(false);
                    SelectRandDialog(pressButtonIndex);
                }

                SetPage(page);
                SetActiveNextButton(CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList.Count);

                CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                break;
        }
    }

    private void SetActiveNextButton(int _count)
    {
        // Shows next on every page except the last: with 3 pages it appears at indices 0 and 1 and
        // is hidden at 2.
        if (dialogIndex < _count - 1)
        {
            btn_goNextPage.gameObject.SetActive(true);
        }
        else
        {
            btn_goNextPage.gameObject.SetActive(false);
        }
    }

    private void SetPage(Page _page)
    {
        // Copies the dialog, side, speaker name and character sprite of the current step into the
        // given page.
        _page.dialog = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList[dialogIndex].dialog;
        _page.isLeft = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList[dialogIndex].isLeft;
        _page.characterName = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList[dialogIndex].characterName;
        _page.spriteCharacter = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOON.townTodayAcademyExecute].cartoonList[pressButtonIndex].pageList[dialogIndex].spriteCharacter;
    }

    #region class & data

    // 오늘뭐하지 재미 있는 이야기

    [System.Serializable]
    public class jsonData
    {
        /// <summary>
        /// JsonUtility fills this from each asset's JSON, so the field name must match the key used
        /// in the file.
        /// </summary>
        public List<Element> elementList;
    }

    [System.Serializable]
    public class Element
    {
        /// <summary>
        /// One entry: dialog is shown as the question text and answer as the answer text.
        /// </summary>
        public int index;
        public string dialog;
        public string answer;
    }
    #endregion
}
