/*
 * Shows a paged cartoon popup. Init caches child texts, images and buttons by name, wires the
 * button listeners and hides the panel, so it must run before ShowCartoon. ShowCartoon switches
 * the UI menu state, picks a cartoon from CartoonMgr, marks it unlocked and renders page 0. The
 * back and next buttons move pageIndex and re-render through SetCartoon, and skip restores the
 * previous menu state and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCartoon : MonoBehaviour
{
    /// <summary>
    /// Index into currentCartoon.pageList, kept within 0..Count-1 by GoNextPage and GoBackPage.
    /// </summary>
    int pageIndex;

    Text txt_cartoonName;
    Text txt_characterName;
    Text txt_dialog;
    Image image_bg;
    Image image_characterLeft;
    Image image_characterRight;
    
    Button btn_skip;
    Button btn_back;
    Button btn_next;

    CartoonData currentCartoon;

    public void Init()
    {
        InitPopupCartoon();

        gameObject.SetActive(false);
    }

    public void InitPopupCartoon()
    {
        InitText();
        InitButton();
        InitImage();
        SetButton();
    }

    public void ShowCartoon(eCARTOON _cartoon, int _cartoonTypeIndex)
    {
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.popupCartoon);
        pageIndex = 0;
        // Both indices must be valid for CartoonMgr's arrays; the same pair indexes the unlock
        // flags below.
        currentCartoon = CartoonMgr.Instance.cartoonDataFileArr[(int)_cartoon].cartoonList[_cartoonTypeIndex];

        // Marks this cartoon as seen; the check only skips rewriting a flag that is already true.
        if (!CartoonMgr.Instance.isUnlockCartoonArr[(int)_cartoon][_cartoonTypeIndex])
        {
            CartoonMgr.Instance.isUnlockCartoonArr[(int)_cartoon][_cartoonTypeIndex] = true;
        }

        SetCartoon();

        gameObject.SetActive(true);
    }

    public void SetCartoon()
    {
        // Both navigation buttons are shown again first and then hidden at the ends, so a one-page
        // cartoon ends with neither visible.
        btn_back.gameObject.SetActive(true);
        btn_next.gameObject.SetActive(true);

        image_bg.sprite = CartoonMgr.Instance.GetSprite(currentCartoon.pageList[pageIndex].spriteBG);

        txt_cartoonName.text = currentCartoon.cartoonName;

        // Only the speaking side's sprite is replaced; the other side keeps its old sprite but is
        // hidden just below.
        if (currentCartoon.pageList[pageIndex].isLeft)
        {
            image_characterLeft.sprite = CartoonMgr.Instance.GetSprite(currentCartoon.pageList[pageIndex].spriteCharacter);
        }
        else
        {
            image_characterRight.sprite = CartoonMgr.Instance.GetSprite(currentCartoon.pageList[pageIndex].spriteCharacter);
        }

        image_characterLeft.gameObject.SetActive(currentCartoon.pageList[pageIndex].isLeft);
        image_characterRight.gameObject.SetActive(!currentCartoon.pageList[pageIndex].isLeft);

        txt_characterName.text = currentCartoon.pageList[pageIndex].characterName;
        txt_dialog.text = currentCartoon.pageList[pageIndex].dialog;

        if (pageIndex == 0)
        {
            btn_back.gameObject.SetActive(false);
        }

        if (pageIndex == currentCartoon.pageList.Count - 1)
        {
            btn_next.gameObject.SetActive(false);
        }

    }

    void InitText()
    {
        // FindChild returns null for a missing child name and the GetComponent call then throws,
        // so these names must match the popup's hierarchy.
        txt_cartoonName = transform.FindChild("image_title").FindChild("txt_cartoonName").GetComponent<Text>();
        txt_characterName = transform.FindChild("image_dialogArea").FindChild("txt_characterName").GetComponent<Text>();
        txt_dialog = transform.FindChild("image_dialogArea").FindChild("txt_dialog").GetComponent<Text>();
    }

    public void InitButton()
    {
        btn_skip = transform.FindChild("btn_skip").GetComponent<Button>();
        btn_back = transform.FindChild("btn_back").GetComponent<Button>();
        btn_next = transform.FindChild("btn_next").GetComponent<Button>();
    }

    void InitImage()
    {
        image_bg = transform.FindChild("image_bg").GetComponent<Image>();
        image_characterLeft = transform.FindChild("image_characterLeft").GetComponent<Image>();
        image_characterRight = transform.FindChild("image_characterRight").GetComponent<Image>();
    }

    /// <summary>
    /// Adds listeners without removing any, so running InitPopupCartoon twice would make one next
    /// click advance two pages.
    /// </summary>
    public void SetButton()
    {
        btn_skip.onClick.AddListener(() =>
        {
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
            SetActivePopUpCartoon(false);
        });


        btn_back.onClick.AddListener(() =>
        {
            GoBackPage();
        });

        btn_next.onClick.AddListener(() =>
        {
            GoNextPage();
        });
           
    }

    public void GoNextPage()
    {
        // Stops on the last page, so extra clicks do nothing instead of indexing past the list.
        if (pageIndex < currentCartoon.pageList.Count-1)
        {
            pageIndex++;
            SetCartoon(); 
        }
    }

    public void GoBackPage()
    {
        if (pageIndex > 0)
        {
            pageIndex--;
            SetCartoon();
        }
    }

    public void SetActivePopUpCartoon(bool _active)
    {
        gameObject.SetActive(_active);
    }
}
