/*
 * Main game screen controller. It builds the menu panel list, wires the main buttons, and switches
 * the visible panel together with the menu state, title bar, input blocking and scrolling. Init
 * must run first, since it fills menuArr, btn_mainArr and the child references used by ChangeMenu
 * and the handlers. Each enable returns to the main panel and then either plays the intro once or
 * offers the offline reward popup. That reward is paid through Popup's static OnTouchYes event,
 * which GiveRemainReward leaves as soon as it runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SceneMain : MonoBehaviour
{
    public int menuLength;
    public Transform menuParent;


    public BaseUI[] menuArr;
    public Button[] btn_mainArr;
    public Button btn_goMain;

    private Transform buffBarParent;
    public ScrollRect menuScroll;
    public Image image_townIcon;
    private Image image_titleBar;
    public Text txt_remainTime;
    public Sprite manaSprite;
    public Sprite[] albaIconArr;
    public CharacterDialog characterDialog;
    public Fever fever;
    public Sprite[] buttonSpriteArr;

    // fever
    public bool onSkill;
    /// <summary>
    /// While set, the town button is refused with a notice popup instead of switching menus.
    /// </summary>
    public bool onItem;

    // Buff
    public bool onBoostCashPerTab;
    public bool onBoostCashPerSeconds;

    // BackGround
    public Kids kids;



    void OnEnable()
    {
        ChangeMenu(eMENU.main);
        SetText();

        if(this.fever != null)
        {
            this.fever.StartCheckFever();
        }

        // introActive is set before the cartoon is shown, so the intro plays only on the first
        // enable. Later enables go to the offline reward check.
        if (!DataMgr.Instance.main.introActive)
        {
            DataMgr.Instance.main.introActive = true;
            CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.intro, 0);
        }
        else
        {
            // 플레이 타임에 미접속 보상
            if (DataMgr.Instance.option.GetRemainValue() > 60)
            {
                // Offered only when GetRemainValue exceeds 60. GiveRemainReward is attached to the
                // yes event, so the cash is added when the player confirms.
                UIMgr.Instance.popup.ShowRemainTimePopop(
                    UIMgr.Instance.sceneMain.manaSprite,
                    "<size=28>당신이 없는동안 알바가 \n<color=yellow>" +
                    ConvertUnit.SetUnitForCash(
                        DataMgr.Instance.CashByRemainTime()) +
                    "</color>\n을 벌어왔습니다!\n(비접속보상은 24시간까지만 적용됩니다.)</size>");
                Popup.OnTouchYes += GiveRemainReward;
            }
        }
    }

    void OnDisable()
    {
    }

    public void Init()
    {
        InitSceneMain();
        SetButton();
        SetText();
    }

    public void SetButton()
    {
        SetButtonSceneMain();
        for (int i = 0; i < menuLength; i++)
        {
            menuArr[i].SetButton();
        }
    }

    public void SetText()
    {
        for (int i = 0; i < menuLength; i++)
        {
            menuArr[i].SetText();
        }
    }

    void InitSceneMain()
    {
        menuParent = transform.FindChild("menuParent");
        // Child i of menuParent must carry the BaseUI for eMENU value i, because menuArr is
        // indexed by casting eMENU.
        menuLength = System.Enum.GetNames(typeof(eMENU)).Length;
        menuArr = new BaseUI[menuLength];
        for (int i = 0; i < menuLength; i++)
        {
            menuArr[i] = menuParent.GetChild(i).GetComponent<BaseUI>();
            menuArr[i].Init();
        }

        // Button i in the main panel is also indexed by eMENU, which is why the town button is
        // read at (int)eMENU.town.
        btn_mainArr = new Button[DataMgr.Instance.main.MENU_NUM];

        for (int i = 0; i < btn_mainArr.Length; i++)
        {
            btn_mainArr[i] = menuArr[(int)eMENU.main]
            .transform.GetChild(i).GetComponent<Button>();
        }

        buffBarParent = transform.FindChild("gameScreenParent")
        .FindChild("buffBarParent");

        menuScroll = GetComponentInChildren<ScrollRect>();
        image_townIcon = btn_mainArr[(int)eMENU.town].transform.
        FindChild("image_townIcon").GetComponent<Image>();
        image_titleBar = menuParent
        .FindChild("image_titleBar").GetComponent<Image>();

        characterDialog = transform.FindChild("gameScreenParent")
        .FindChild("characterDialog").GetComponent<CharacterDialog>();
        characterDialog.Init();

        fever = transform.FindChild("gameScreenParent")
        .FindChild("feverParent").GetComponent<Fever>();
        fever.Init();

        kids = transform.FindChild("gameScreenParent")
        .FindChild("kids").GetComponent<Kids>();
        kids.Init();
        txt_remainTime = menuParent.FindChild("main")
        .FindChild("btn_main_Town").FindChild("txt_remainTime")
        .GetComponent<Text>();
        txt_remainTime.gameObject.SetActive(false);
    }


    /// <summary>
    /// Each call adds new listeners, so calling this twice would make every click run its handler
    /// twice.
    /// </summary>
    public void SetButtonSceneMain()
    {
        for (int i = 0; i < btn_mainArr.Length; i++)
        {
            // Copying i gives each listener its own index. A for-loop variable captured directly
            // is shared, and every button would see its final value.
            int tmp = i;
            btn_mainArr[tmp].onClick.AddListener(()
            =>
            {
                if(tmp==(int)eMENU.town && onItem)
                {
                    UIMgr.Instance.popup.ShowDefaultPopup(
                        image_townIcon.sprite,
                        "<size=50>아이템이나 스킬이 사용중입니다.</size>");
                        return;
                    }
                ChangeMenu((eMENU)tmp);
            });
        }

        btn_goMain.onClick.AddListener(()
        =>
        {
            ChangeMenu(eMENU.main);
        });
    }

    public void ChangeMenu(eMENU menu)
    {
        // Every panel is hidden first and the chosen one is shown at the end, so one panel is
        // active after the switch.
        for (int i = 0; i < menuArr.Length; i++)
        {
            menuArr[i].gameObject.SetActive(false);
        }

        switch (menu)
        {
            case eMENU.main:
                // Main shows no title bar, leaves input unblocked and turns scrolling off.
                SetChangeMenu(menu, eMENU_STATE.main, false, false);                
                SetActiveScroll(menu, false);
                break;
            case eMENU.beggar:
            case eMENU.alba:
            case eMENU.item:
                // List panels get the title bar and a scroll view whose content becomes the
                // selected panel.
                SetChangeMenu(menu, eMENU_STATE.main_menu, true, false);
                SetActiveScroll(menu, true);
                break;
            case eMENU.wealth:
                // Wealth hides the title bar and blocks input, without scrolling.
                SetChangeMenu(menu, eMENU_STATE.main_menu, false, true);                
                SetActiveScroll(menu, false);
                break;
            case eMENU.town:
                SoundMgr.Instance.PlayBg(eBG_SOUND.town);
                SetChangeMenu(menu, eMENU_STATE.main_menu, false, true);
                // Town leaves this screen: the main screen and bottom bar are hidden and the town
                // scene is shown. The panel activated below then sits inside this inactive object.
                gameObject.SetActive(false);
                UIMgr.Instance.bottomBar.gameObject.SetActive(false);
                UIMgr.Instance.sceneTown.gameObject.SetActive(true);                
                break;
        }
        menuArr[(int)menu].gameObject.SetActive(true);
    }

    private void SetChangeMenu(eMENU _menu, eMENU_STATE _menuState,
    bool _activeTitle, bool _blockInput)
    {
        UIMgr.Instance.ChangeMenuState(_menuState);
        SetActiveTitleBar(_activeTitle, _menu);
        InputMgr.Instance.blockInput = _blockInput;
    }

    private void SetActiveScroll(eMENU _menu, bool _active)
    {
        // Clipping and scrolling switch together. Content is reassigned only when scrolling is on,
        // so a disabled ScrollRect keeps its last content.
        menuParent.GetComponent<RectMask2D>().enabled = _active;
        menuScroll.enabled = _active;

        if (_active)
        {
            menuScroll.content = menuArr[(int)_menu]
                .GetComponent<RectTransform>();
        }
    }

    private void SetActiveTitleBar(bool _active, eMENU _menu)
    {
        btn_goMain.gameObject.SetActive(_active);
        image_titleBar.gameObject.SetActive(_active);
        // Only beggar, alba and item set a title and icon; the icon is copied from the matching
        // button's Image child in the main panel. For other menus the bar is hidden and its
        // contents stay as they were.
        switch (_menu)
        {
            case eMENU.beggar:
                image_titleBar.transform.FindChild("txt_title")
                .GetComponent<Text>().text = "사장 거지";
                image_titleBar.transform.FindChild("image_icon")
                .GetComponent<Image>().sprite =
                menuArr[(int)eMENU.main].transform.FindChild("btn_main_Beggar")
                .FindChild("Image").GetComponent<Image>().sprite;
                break;
            case eMENU.alba:
                image_titleBar.transform.FindChild("txt_title")
                .GetComponent<Text>().text = "알바 고용";
                image_titleBar.transform.FindChild("image_icon")
                .GetComponent<Image>().sprite =
                menuArr[(int)eMENU.main].transform.FindChild("btn_main_Alba")
                .FindChild("Image").GetComponent<Image>().sprite;
                break;
            case eMENU.item:
                image_titleBar.transform.FindChild("txt_title")
                .GetComponent<Text>().text = "아이템";
                image_titleBar.transform.FindChild("image_icon")
                .GetComponent<Image>().sprite =
                menuArr[(int)eMENU.main].transform.FindChild("btn_main_Item")
                .FindChild("Image").GetComponent<Image>().sprite;
                break;
        }
    }

    public void SetBuffActive(int _value, bool _active)
    {
        // _value is a child index under buffBarParent, so the hierarchy order decides which bar
        // each value maps to.
        buffBarParent.GetChild(_value).gameObject.SetActive(_active);
    }

    public void GiveRemainReward()
    {        
        // Unsubscribing first pays the reward once per subscription, even though the default
        // popup's yes button raises the same event.
        Popup.OnTouchYes -= GiveRemainReward;
        DataMgr.Instance.AddCash(DataMgr.Instance.CashByRemainTime());
    }
}
