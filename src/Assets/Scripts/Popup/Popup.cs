/*
 * Owns six popup panels and their yes and no buttons. Each Show method sets a popup-type menu
 * state in UIMgr, activates one panel and fills its image and text. Each handler hides its panel,
 * and all but the enter-menu yes restore UIMgr.prevMenuState. The static OnTouchYes event lets
 * other code react when the default or remain-time popup is confirmed. Init must run before
 * SetButton or any Show call, since it resolves every panel, button, text and image by child name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup : BaseUI
{
    private GameObject enterMenu;
    private GameObject lockMenu;
    private GameObject unLockMenu;
    private GameObject defaultPopup;
    private GameObject systemPopup;
    private GameObject remainTimePopup;

    public Button btn_enterMenuYes;
    public Button btn_enterMenuNo;
    public Button btn_lockMenuYes;
    public Button btn_unLockMenuYes;
    public Button btn_defaultPopupYes;
    public Button btn_remainTimePopupYes;

    public Text txt_enterMenu;
    public Text txt_lockMenu;
    public Text txt_unLockMenu;
    public Text txt_defaultPopup;
    public Text txt_systemPopup;
    public Text txt_remainTimePopup;

    public Image image_enterMenu;
    public Image image_lockMenu;
    public Image image_unLockMenu;
    public Image image_defaultPopup;
    public Image image_remainTimePopup;

    public override void Init()
    {
        enterMenu = transform.FindChild("enterMenu").gameObject;
        lockMenu = transform.FindChild("lockMenu").gameObject;
        unLockMenu = transform.FindChild("unLockMenu").gameObject;
        defaultPopup = transform.FindChild("defaultPopup").gameObject;
        systemPopup = transform.FindChild("systemPopup").gameObject;
        remainTimePopup = transform.FindChild("remainTimePopup").gameObject;
        // Panels are hidden as soon as they are found, so none is visible until a Show method
        // runs.
        CloseAllPopup();

        btn_enterMenuYes = enterMenu.transform.FindChild("btn_yes")
        .GetComponent<Button>();
        btn_enterMenuNo = enterMenu.transform.FindChild("btn_no")
        .GetComponent<Button>();
        btn_lockMenuYes = lockMenu.transform.FindChild("btn_yes").GetComponent<Button>();
        btn_unLockMenuYes = unLockMenu.transform.FindChild("btn_yes")
        .GetComponent<Button>();
        btn_defaultPopupYes = defaultPopup.transform.FindChild("btn_yes")
        .GetComponent<Button>();
        btn_remainTimePopupYes = remainTimePopup.transform.FindChild("btn_yes")
        .GetComponent<Button>();


        txt_enterMenu = enterMenu.transform.FindChild("txt").GetComponent<Text>();
        txt_lockMenu = lockMenu.transform.FindChild("txt").GetComponent<Text>();
        txt_unLockMenu = unLockMenu.transform.FindChild("txt").GetComponent<Text>();
        txt_defaultPopup = defaultPopup.transform.FindChild("txt")
        .GetComponent<Text>();
        txt_systemPopup = systemPopup.transform.FindChild("txt")
        .GetComponent<Text>();
        txt_remainTimePopup = remainTimePopup.transform.FindChild("txt")
        .GetComponent<Text>();

        image_enterMenu = enterMenu.transform.FindChild("image")
        .GetComponent<Image>();
        image_lockMenu = lockMenu.transform.FindChild("image")
        .GetComponent<Image>();
        image_unLockMenu = unLockMenu.transform.FindChild("image")
        .GetComponent<Image>();
        image_defaultPopup = defaultPopup.transform
        .FindChild("image").GetComponent<Image>();
        image_remainTimePopup = remainTimePopup.transform
        .FindChild("image").GetComponent<Image>();
    }

    public override void SetText()
    {
    }

    public override void SetButton()
    {
        // Confirming switches the town scene to the menu picked before ShowPopupEnterMenu. Unlike
        // the other handlers, this one does not restore prevMenuState.
        btn_enterMenuYes.onClick.AddListener(()
        =>
        {
            enterMenu.SetActive(false);
            UIMgr.Instance.sceneTown.ChangeMenu(UIMgr.Instance.sceneTown.currentEnterMenu);
        });

        btn_enterMenuNo.onClick.AddListener(()
        =>
        {
            enterMenu.SetActive(false);
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
        });

        btn_lockMenuYes.onClick.AddListener(()
        =>
        {
            lockMenu.SetActive(false);
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
        });

        btn_unLockMenuYes.onClick.AddListener(()
        =>
        {
            unLockMenu.SetActive(false);
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
        });

        btn_defaultPopupYes.onClick.AddListener(()=>{
            // Subscribers run first. Any handler that stays subscribed runs again on every later
            // confirmation of this popup or the remain-time popup.
            CallOnTouchYes();
            defaultPopup.SetActive(false);
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
        });

        btn_remainTimePopupYes.onClick.AddListener(()=>{
            CallOnTouchYes();
            remainTimePopup.SetActive(false);
            UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
            // remainTimeValue is cleared only after the OnTouchYes handlers, such as the offline
            // reward payout, have run.
            DataMgr.Instance.option.remainTimeValue = 0;
        });
    }

    public delegate void TouchYes();
    /// <summary>
    /// Starting with an empty delegate keeps the event non-null, so CallOnTouchYes can raise it
    /// with no subscribers. Because the event is static, all Popup instances share it.
    /// </summary>
    public static event TouchYes OnTouchYes = delegate { };
    public void CallOnTouchYes()
    {
        OnTouchYes();
    }

    public void ShowPopupEnterMenu()
    {
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.popup);
        enterMenu.SetActive(true);
        // currentEnterMenu must already be set on the town scene, since it indexes both spriteArr
        // and TownMenuData.name.
        image_enterMenu.sprite = UIMgr.Instance.sceneTown.spriteArr[(int)
        UIMgr.Instance.sceneTown.currentEnterMenu];
        txt_enterMenu.text = TownMenuData.name[(int)
        UIMgr.Instance.sceneTown.currentEnterMenu] +
        "에 \n 입장하시겠습니까?";
    }
    public void ShowPopupLockMenu()
    {
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.popup);
        lockMenu.SetActive(true);
        image_lockMenu.sprite = UIMgr.Instance.sceneTown.spriteArr[(int)
        UIMgr.Instance.sceneTown.currentEnterMenu];
        // The requirement text comes from the donate panel's GetConditionMenuLock for the same
        // menu index.
        txt_lockMenu.text = TownMenuData.name[(int)
        UIMgr.Instance.sceneTown.currentEnterMenu] +
        "을/를 오픈하려면 \n" +
        UIMgr.Instance.sceneTown.menuArr[(int)eTOWN_MENU.donate].GetComponent<SceneTown_Donate>()
        .GetConditionMenuLock((int)UIMgr.Instance.sceneTown.currentEnterMenu) +
        "이 필요합니다.";
    }

    public void ShowPopupUnLockMenu(int _menuIndex)
    {
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.popup);
        unLockMenu.SetActive(true);
        image_unLockMenu.sprite = UIMgr.Instance.sceneTown.spriteArr[_menuIndex];
        txt_unLockMenu.text = TownMenuData.name[_menuIndex] + "이/가 오픈되었습니다.";
    }

    public void ShowDefaultPopup(Sprite _sprite, string _text)
    {
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.popup);
        defaultPopup.SetActive(true);
        image_defaultPopup.sprite = _sprite;
        txt_defaultPopup.text = _text;
    }

    public void ShowSystemPopup(string _text)
    {
        // System popups use their own system state instead of the popup state.
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.system);
        systemPopup.SetActive(true);
        txt_systemPopup.text = _text;
    }

    public void ShowRemainTimePopop(Sprite _sprite, string _text)
    {
        // The remain-time popup has its own state as well, and its yes button also clears
        // remainTimeValue.
        UIMgr.Instance.ChangeMenuState(eMENU_STATE.remainTimePopup);
        remainTimePopup.SetActive(true);
        image_remainTimePopup.sprite = _sprite;
        txt_remainTimePopup.text = _text;
    }

    public void CloseSystemPopup()
    {
        UIMgr.Instance.ChangeMenuState(UIMgr.Instance.prevMenuState);
        systemPopup.SetActive(false);
    }

    public void CloseAllPopup()
    {
        // Hides every panel without changing the menu state.
        enterMenu.SetActive(false);
        lockMenu.SetActive(false);
        unLockMenu.SetActive(false);
        defaultPopup.SetActive(false);
        remainTimePopup.SetActive(false);
        systemPopup.SetActive(false);
    }
}
