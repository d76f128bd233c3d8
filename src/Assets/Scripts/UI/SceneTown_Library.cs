/*
 * Runs a library visit as a state machine over eTOWN_STATE. The enter state shows a read button.
 * Reading opens a random book and moves to doing, and the next page can, with even odds, switch to
 * getItem, which awards a random library item before ending at done. Each step edits the dialog
 * and character sprite of the library cartoon's first page and hands it to
 * townCartoon.SetCartoonToTown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_Library : BaseUI
{
    private Button btn_readBook; // 첫화면 화살표
    private Button btn_goNextPage;  // 다음페이지(옆)
    private Image image_library;
    private Text txt_title;            // 제목
    private Text txt_page1;            // 글 왼쪽
    private Text txt_page2;            // 글 오른쪽

    private eTOWN_STATE curState;

    private int randomNum;

    void OnEnable()
    {
        // Hiding the contents on enable uses the buttons found in Init, so Init must run first.
        SetActiveFalseContents();
    }

    public override void Init()
    {
        btn_readBook = transform.FindChild("btn_readBook").GetComponent<Button>();
        btn_goNextPage  = transform.FindChild("btn_goNextPage").GetComponent<Button>();
        image_library = transform.FindChild("image_library").GetComponent<Image>();
        txt_title       = transform.FindChild("image_library").FindChild("txt_title").GetComponent<Text>();
        txt_page1       = transform.FindChild("image_library").FindChild("txt_page1").GetComponent<Text>();
        txt_page2       = transform.FindChild("image_library").FindChild("txt_page2").GetComponent<Text>();

        SetActiveFalseContents();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        btn_readBook.onClick.AddListener(() => { ReadBook(); });
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
    }

    public void ShowMenu()
    {
        curState = eTOWN_STATE.enter;
        SetCartoon();
    }

    public void SetCartoon()
    {
        // All contents are hidden first, so each state shows only the controls it turns back on.
        SetActiveFalseContents();
        Page page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.library].pageList[0];
        switch (curState)
        {
            case eTOWN_STATE.enter:
                btn_readBook.gameObject.SetActive( true );
                page.dialog = "어떤 책을 읽어 볼까...";
                // The enter state leads to doing, which is reached when the read button calls
                // SetCartoon again.
                curState = eTOWN_STATE.doing;
                break;

            case eTOWN_STATE.doing:
                image_library.gameObject.SetActive( true );
                btn_goNextPage.gameObject.SetActive( true );
                // An empty character sprite is set while the open book is on screen.
                page.spriteCharacter = string.Empty;
                page.dialog = "음...그랬군...(끄덕끄덕)";
                // The state is set to done before CheckGetItem runs, so a roll of 0 can overwrite
                // it with getItem. With the two lines reversed, done would always win.
                curState = eTOWN_STATE.done;
                CheckGetItem();
                break;

            case eTOWN_STATE.getItem:
                page.spriteCharacter = "beggar_1";
                btn_goNextPage.gameObject.SetActive( true );
                GetNewItem();
                page.dialog = "아싸";
                curState = eTOWN_STATE.done;
                break;

            case eTOWN_STATE.done:
                page.spriteCharacter = "beggar_0";
                page.dialog = "더이상 할일은 없겠지";
                break;
        }
        CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
    }

    // Util
    private void ReadBook()
    {
        // SetCartoon runs first so that, in the doing state, the book image is made visible before
        // its texts are filled in.
        SetCartoon();
        // Random.Range with ints excludes the upper bound, giving 0 to BOOK_MAX-1. The name, page1
        // and page2 arrays each need BOOK_MAX entries.
        randomNum = Random.Range( 0, libraryData.BOOK_MAX );
        txt_title.text = libraryData.name[randomNum];
        txt_page1.text = libraryData.page1[randomNum];
        txt_page2.text = libraryData.page2[randomNum];
    }

    private void CheckGetItem()
    {
        // The result is 0 or 1, so the item page comes up half the time.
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
        // The item index falls in LIBRARY_INDEX to LIBRARY_INDEX+LIBRARY_MAX-1. For example, an
        // index of 4 and a max of 3 give 4, 5 or 6 in beggarItemArr.
        randomNum = BeggarItemData.LIBRARY_INDEX + Random.Range( 0, BeggarItemData.LIBRARY_MAX );
        BeggarItem beggarItem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];
        UIMgr.Instance.popup.ShowDefaultPopup( beggarItem.image_icon.sprite, "<color=orange><size=50>" + beggarItem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)" );
        // The item count is raised only after the popup is shown, by exactly one.
        beggarItem.AddCount( 1 );
    }

    public void SetActiveFalseContents()
    {
        btn_readBook.gameObject.SetActive( false );
        btn_goNextPage.gameObject.SetActive( false );
        image_library.gameObject.SetActive( false );
    }

}
