/*
 * Shows a paged dialogue scene on the town screen. Each page has a background, one character
 * portrait on the left or right, a speaker name and a line of text. Init looks up the child UI
 * objects by name, wires the next and skip buttons and hides the panel, so it must run before
 * ShowCartoon, SetCartoonToTown or any button press. ShowCartoon picks a cartoon from CartoonMgr,
 * marks it unlocked and draws page 0. Each next press advances pageIndex until the last page;
 * after that the buttons are hidden and the current town menu is sent ShowMenu while the panel
 * stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class TownCartoon : MonoBehaviour {

    /// <summary>
    /// Index into currentCartoon.pageList of the page being drawn; ShowCartoon resets it to 0 and
    /// GoNextPage never moves it past Count - 1.
    /// </summary>
    int pageIndex = 0;
    Text txt_characterName;
    Text txt_dialog;
    Image image_bg;
    Image image_characterLeft;
    Image image_characterRight;

    Button btn_next;
    Button btn_skip;

    CartoonData currentCartoon;

    public void Init() {
        InitTownCartoon();
        gameObject.SetActive(false);
    }

    public void ShowCartoon( eCARTOON _cartoon, int _cartoonTypeIndex ) {
        pageIndex = 0;
        // The enum value picks the data file and _cartoonTypeIndex picks the cartoon within it;
        // the same pair keys the unlock flag set just below.
        currentCartoon = CartoonMgr.Instance.cartoonDataFileArr[ ( int ) _cartoon ].cartoonList[ _cartoonTypeIndex ];
        if( !CartoonMgr.Instance.isUnlockCartoonArr[ ( int ) _cartoon ][ _cartoonTypeIndex ] ) {
            CartoonMgr.Instance.isUnlockCartoonArr[ ( int ) _cartoon ][ _cartoonTypeIndex ] = true;
        }
        SetCartoon();
        gameObject.SetActive(true);
    }

    public void SetCartoon() {
        // The buttons are shown again here because CallTownShowMenu hides them when a cartoon
        // ends.
        btn_next.gameObject.SetActive( true );
        btn_skip.gameObject.SetActive( true );

        // Only the portrait on the side this page uses gets a new sprite; the other side keeps its
        // old sprite but is hidden below.
        image_bg.sprite = CartoonMgr.Instance.GetSprite( currentCartoon.pageList[ pageIndex ].spriteBG );
        if( currentCartoon.pageList[pageIndex].isLeft ) {
            image_characterLeft.sprite = CartoonMgr.Instance.GetSprite( currentCartoon.pageList[ pageIndex ].spriteCharacter );
        }
        else
            image_characterRight.sprite = CartoonMgr.Instance.GetSprite( currentCartoon.pageList[ pageIndex ].spriteCharacter );

        // Exactly one portrait is visible per page, chosen by isLeft.
        image_characterLeft.gameObject.SetActive( currentCartoon.pageList[ pageIndex ].isLeft );
        image_characterRight.gameObject.SetActive( !currentCartoon.pageList[ pageIndex ].isLeft );
        txt_characterName.text = currentCartoon.pageList[ pageIndex ].characterName;
        txt_dialog.text = currentCartoon.pageList[ pageIndex ].dialog;
    }

    public void InitTownCartoon() {
        InitText();
        InitButton();
        InitImage();

        // Must run after InitButton, since it adds listeners to the buttons found there; each call
        // adds one more listener per button.
        SetButton();
    }

    void InitText() {
        // Both texts are found by these exact child names under image_dialogArea, so renaming a UI
        // object breaks the lookup.
        txt_characterName = transform.FindChild( "image_dialogArea" ).FindChild( "txt_characterName" ).GetComponent<Text>();
        txt_dialog = transform.FindChild( "image_dialogArea" ).FindChild( "txt_dialog" ).GetComponent<Text>();

    }

    public void InitButton() {
        btn_next = transform.FindChild( "btn_next" ).GetComponent<Button>();
        btn_skip = transform.FindChild( "btn_skip" ).GetComponent<Button>();

    }

    void InitImage() {
        image_bg = transform.FindChild( "image_bg" ).GetComponent<Image>();
        image_characterLeft = transform.FindChild( "image_characterLeft" ).GetComponent<Image>();
        image_characterRight = transform.FindChild( "image_characterRight" ).GetComponent<Image>();
    }


    public void SetButton() {
        btn_next.onClick.AddListener( () => { GoNextPage(); } );
        btn_skip.onClick.AddListener( () => { CallTownShowMenu(); } );
    }

    public void GoNextPage() {
        // Example: with 3 pages, presses move pageIndex from 0 to 1 to 2, and a press on page 2
        // hands over to the town menu instead.
        if( pageIndex < currentCartoon.pageList.Count - 1 ) {
            ++pageIndex;
            SetCartoon();
        }
        else if( pageIndex == currentCartoon.pageList.Count - 1 ) {
            CallTownShowMenu();
        }
    }

    public void CallTownShowMenu() {
        // The panel stays active behind the menu with the last page still drawn; only the buttons
        // are hidden.
        gameObject.SetActive( true );
        btn_next.gameObject.SetActive( false );
        btn_skip.gameObject.SetActive( false );

        // The integer value of currentEnterMenu indexes menuArr, and ShowMenu is called by name
        // through SendMessage, so the target object needs a method with that name.
        UIMgr.Instance.sceneTown.menuArr[ ( int )UIMgr.Instance.sceneTown.currentEnterMenu ].SendMessage( "ShowMenu" );
    }

    /// <summary>
    /// SendMessage받아서 해당 cutScene의 오브젝트 셋팅하는 부분.
    /// </summary>
    public void SetCartoonToTown( Page _page ) {
        // Unlike SetCartoon, this leaves pageIndex, currentCartoon and the buttons unchanged.
        image_bg.sprite = CartoonMgr.Instance.GetSprite( _page.spriteBG );
        if( _page.isLeft ) {
            image_characterLeft.sprite = CartoonMgr.Instance.GetSprite( _page.spriteCharacter );
        }
        else
            image_characterRight.sprite = CartoonMgr.Instance.GetSprite( _page.spriteCharacter );

        image_characterLeft.gameObject.SetActive( _page.isLeft );
        image_characterRight.gameObject.SetActive( !_page.isLeft );

        txt_characterName.text = _page.characterName;
        txt_dialog.text = _page.dialog;
    }



}
