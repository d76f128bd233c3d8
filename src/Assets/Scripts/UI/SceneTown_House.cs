/*
 * Runs the house screen, which has three tabs: stat points, beggar items and wallpapers. Init
 * finds its child objects by fixed hierarchy paths, sets up each item slot, labels the wallpaper
 * slots and restores the saved wallpaper selection. SetButton then wires every listener. The point
 * buttons move one point from extraPoint into one of three buff counters on
 * DataMgr.Instance.town.dataHouse, then refresh the labels and call SetTotalBuff. Selecting a
 * wallpaper keeps currentWallIndex and isWallArr in step and copies the sprite onto the main
 * screen background.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_House : BaseUI
{
    // 능력치관련
    Image image_bg;
    Text txt_extraPoint;
    Text txt_tabBuffPoint;
    Text txt_secondsBuffPoint;
    Text txt_rewardBuffPoint;
    Button btn_tabBuffPointAdd;
    Button btn_secondsBuffPointAdd;
    Button btn_rewardBuffPointAdd;
    Button btn_resetPoint;
    Button btn_showStat;
    Button btn_showItem;
    Button btn_showWall;
    GameObject beggarItemParent;
    GameObject beggarStatParent;
    GameObject wallParent;

    ScrollRect scroll_house;

    // 거지용품관련
    public Sprite[] beggarItemSpriteArr;
    public Sprite[] wallSpriteArr;
    /// <summary>
    /// A value of -1 means this UI has not selected any wallpaper yet. SelectWall only clears a
    /// previous highlight when this index is 0 or more.
    /// </summary>
    private int currentWallIndex = -1;

    /// <summary>
    /// Each time the panel becomes active it reopens on the stat tab. ShowStatList uses fields
    /// assigned in Init, so Init must already have run.
    /// </summary>
    void OnEnable()
    {
        ShowStatList();
    }

    public override void Init()
    {
        // These lookups depend on exact child names. If a child is renamed, FindChild returns null
        // and the chained call that follows throws.
        beggarStatParent = transform.FindChild("scroll_house").FindChild("beggarStatParent").gameObject;
        //bg
        image_bg = beggarStatParent.transform.FindChild("image_bg").GetComponent<Image>();
        //Text
        txt_extraPoint = beggarStatParent.transform.FindChild("extraPoint").FindChild("Text").GetComponent<Text>();
        txt_tabBuffPoint = beggarStatParent.transform.FindChild("tabBuffPoint").FindChild("Text").GetComponent<Text>();
        txt_secondsBuffPoint = beggarStatParent.transform.FindChild("secondsBuffPoint").FindChild("Text").GetComponent<Text>();
        txt_rewardBuffPoint = beggarStatParent.transform.FindChild("rewardBuffPoint").FindChild("Text").GetComponent<Text>();
        // Button
        btn_tabBuffPointAdd = beggarStatParent.transform.FindChild("tabBuffPoint").FindChild("btn_add").GetComponent<Button>();
        btn_secondsBuffPointAdd = beggarStatParent.transform.FindChild("secondsBuffPoint").FindChild("btn_add").GetComponent<Button>();
        btn_rewardBuffPointAdd = beggarStatParent.transform.FindChild("rewardBuffPoint").FindChild("btn_add").GetComponent<Button>();
        btn_resetPoint = beggarStatParent.transform.FindChild("btn_resetPoint").GetComponent<Button>();
        btn_showStat = transform.FindChild("housePanel").FindChild("btn_showStat").GetComponent<Button>();
        btn_showItem = transform.FindChild("housePanel").FindChild("btn_showItem").GetComponent<Button>();
        btn_showWall = transform.FindChild("housePanel").FindChild("btn_showWall").GetComponent<Button>();

        beggarItemParent = transform.FindChild("scroll_house").FindChild("beggarItemParent").gameObject;
        wallParent = transform.FindChild("scroll_house").FindChild("wallParent").gameObject;

        scroll_house = transform.FindChild("scroll_house").GetComponent<ScrollRect>();

        // The stat tab background always uses the first sprite of
        // CartoonMgr.Instance.townSpriteArr.
        image_bg.sprite = CartoonMgr.Instance.townSpriteArr[0];
        // Child i of beggarItemParent is item i. The parent needs at least BEGGAR_ITEM_MAX
        // children, in that order.
        for (int i = 0; i < DataMgr.Instance.town.dataHouse.BEGGAR_ITEM_MAX; i++)
        {
            beggarItemParent.transform.GetChild(i).GetComponent<BeggarItem>().Init(i);
        }
        // Child i of wallParent is wallpaper i. Both wallSpriteArr and WallData.name need at least
        // WALL_MAX entries.
        for (int i = 0; i < DataMgr.Instance.town.dataHouse.WALL_MAX; i++)
        {
            wallParent.transform.GetChild(i).FindChild("image_icon").GetComponent<Image>().sprite = wallSpriteArr[i];
            wallParent.transform.GetChild(i).FindChild("txt_name").GetComponent<Text>().text = WallData.name[i];
            // Each pass activates every slot whose state is not Close and re-selects a slot in
            // Select state. A saved selection is therefore applied before the check below.
            CheckWallList();
        }
        // If no slot was in Select state, wallpaper 0 is shown and selected as the default. This
        // also writes Select into isWallArr[0].
        if (currentWallIndex == -1)
        {
            wallParent.transform.GetChild( 0 ).gameObject.SetActive( true );
            SelectWall(0);
        }
        ShowStatList();
    }

    public override void SetText()
    {
        // Each label shows its counter and the same number as a percent bonus. For example,
        // tabBuffPoint 3 shows 3 and 3%.
        txt_extraPoint.text = " 남은 포인트 수 : " + DataMgr.Instance.town.dataHouse.extraPoint;
        txt_tabBuffPoint.text = " 사장거지의 힘 : <color=lime>" + DataMgr.Instance.town.dataHouse.tabBuffPoint + " </color> \n <color=yellow>(효과 : 탭당 돈 " + DataMgr.Instance.town.dataHouse.tabBuffPoint + "% 추가)</color>";
        txt_secondsBuffPoint.text = " 알바의 수호자 : <color=lime> " + DataMgr.Instance.town.dataHouse.secondsBuffPoint + " </color> \n <color=yellow>(효과 : 초당 돈 " + DataMgr.Instance.town.dataHouse.secondsBuffPoint + "% 추가)</color>";
        txt_rewardBuffPoint.text = " 구걸신의 선물 : <color=lime> " + DataMgr.Instance.town.dataHouse.rewardBuffPoint + " </color> \n <color=yellow>(효과 : 비접속보상 " + DataMgr.Instance.town.dataHouse.rewardBuffPoint + "% 추가)</color>";
    }

    public override void SetButton()
    {
        // Each call adds listeners on top of any existing ones. Calling SetButton twice would make
        // every click run twice.
        btn_tabBuffPointAdd.onClick.AddListener(() => { AddTabBuffPoint(); });
        btn_secondsBuffPointAdd.onClick.AddListener(() => { AddSecondsBuffPoint(); });
        btn_rewardBuffPointAdd.onClick.AddListener(() => { AddRewardBuffPoint(); });
        btn_resetPoint.onClick.AddListener(() => { ResetPoint(); });
        btn_showStat.onClick.AddListener(() => { ShowStatList(); });
        btn_showItem.onClick.AddListener(() => { ShowItemList(); });
        btn_showWall.onClick.AddListener(() => { ShowWallList(); });
        for (int i = 0; i < DataMgr.Instance.town.dataHouse.WALL_MAX; i++)
        {
            // The copy gives each lambda its own index. A C# for loop shares one variable across
            // iterations, so without the copy every wallpaper button would pass WALL_MAX.
            int tmp = i;
            wallParent.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(() => { SelectWall(tmp); });
        }
    }

    public void AddTabBuffPoint()
    {
        // Nothing changes when no spare points remain. Otherwise exactly one point moves; for
        // example, extraPoint 2 and tabBuffPoint 0 become 1 and 1.
        if (DataMgr.Instance.town.dataHouse.extraPoint > 0)
        {
            DataMgr.Instance.town.dataHouse.extraPoint--;
            DataMgr.Instance.town.dataHouse.tabBuffPoint++;
            SetText();
            // SetTotalBuff runs after the counter changes, so the combined buff reflects the new
            // value.
            DataMgr.Instance.SetTotalBuff();
        }
    }

    public void AddSecondsBuffPoint()
    {
        if (DataMgr.Instance.town.dataHouse.extraPoint > 0)
        {
            DataMgr.Instance.town.dataHouse.extraPoint--;
            DataMgr.Instance.town.dataHouse.secondsBuffPoint++;
            SetText();
            DataMgr.Instance.SetTotalBuff();
        }
    }

    public void AddRewardBuffPoint()
    {
        if (DataMgr.Instance.town.dataHouse.extraPoint > 0)
        {
            DataMgr.Instance.town.dataHouse.extraPoint--;
            DataMgr.Instance.town.dataHouse.rewardBuffPoint++;
            SetText();
            DataMgr.Instance.SetTotalBuff();
        }
    }

    // Util
    public void ResetPoint()
    {
        // If all three counters are 0, a popup is shown and the method returns before any mana is
        // spent.
        if ( DataMgr.Instance.town.dataHouse.tabBuffPoint == 0 && DataMgr.Instance.town.dataHouse.secondsBuffPoint == 0 && DataMgr.Instance.town.dataHouse.rewardBuffPoint == 0 )
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "초기화할 포인트가 없습니다.");
            return;
        }
        // A reset costs 1 mana and is refused with a popup when mana is 0 or less.
        if ( DataMgr.Instance.mana <= 0 )
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나가 부족합니다.");
            return;
        }

        DataMgr.Instance.SubtractMana(1);
        // extraPoint is rebuilt as START_EXTRA_POINT plus dataHouse.GetTotalBuffPoint(), not by
        // adding back the three counters. For example, 5 plus 2 gives 7. This runs before the
        // counters are zeroed.
        DataMgr.Instance.town.dataHouse.extraPoint = DataMgr.Instance.town.dataHouse.START_EXTRA_POINT + DataMgr.Instance.town.dataHouse.GetTotalBuffPoint();
        DataMgr.Instance.town.dataHouse.tabBuffPoint = 0;
        DataMgr.Instance.town.dataHouse.secondsBuffPoint = 0;
        DataMgr.Instance.town.dataHouse.rewardBuffPoint = 0;
        SetText();
        DataMgr.Instance.SetTotalBuff();
        // The reset is written to storage right away, together with the mana cost.
        DataMgr.Instance.Save();
    }

    public void ShowMenu()
    {

    }

    /// <summary>
    /// 능력치 목록
    /// </summary>
    void ShowStatList()
    {
        // All three tab methods follow one pattern: only their own parent is active, and their
        // button is orange while the other two are lemon.
        beggarStatParent.SetActive(true);
        beggarItemParent.SetActive(false);
        wallParent.SetActive(false);
        btn_showStat.image.color = Config.COLOR_ORANGE;
        btn_showItem.image.color = Config.COLOR_LEMON;
        btn_showWall.image.color = Config.COLOR_LEMON;

        // The stat tab clears the ScrollRect content so there is nothing to scroll. The other tabs
        // point it at their own RectTransform.
        scroll_house.content = null;
        SetText();
    }

    /// <summary>
    /// 거지용품 목록
    /// </summary>
    void ShowItemList()
    {
        CheckItemList();
        beggarStatParent.SetActive( false );
        beggarItemParent.SetActive( true );
        wallParent.SetActive( false );
        btn_showStat.image.color = Config.COLOR_LEMON;
        btn_showItem.image.color = Config.COLOR_ORANGE;
        btn_showWall.image.color = Config.COLOR_LEMON;

        scroll_house.content = beggarItemParent.GetComponent<RectTransform>();
        SetText();
    }

    /// <summary>
    /// 벽지 목록
    /// </summary>
    void ShowWallList()
    {
        // Wallpaper visibility is refreshed before the list is shown, so newly opened wallpapers
        // appear.
        CheckWallList();
        beggarStatParent.SetActive( false );
        beggarItemParent.SetActive( false );
        wallParent.SetActive( true );
        btn_showStat.image.color = Config.COLOR_LEMON;
        btn_showItem.image.color = Config.COLOR_LEMON;
        btn_showWall.image.color = Config.COLOR_ORANGE;

        scroll_house.content = wallParent.GetComponent<RectTransform>();
        SetText();
    }

    /// <summary>
    /// 거지용품 확인
    /// </summary>
    void CheckItemList()
    {
    }

    /// <summary>
    /// 벽지 확인
    /// </summary>
    void CheckWallList()
    {
        // This loop only activates slots and never hides one. It calls SelectWall for a slot in
        // Select state, which also updates currentWallIndex.
        for (int i = 0; i < DataMgr.Instance.town.dataHouse.WALL_MAX; i++)
        {
            if (DataMgr.Instance.town.dataHouse.isWallArr[i] != eIS_WALL_STATE.Close)
            {
                wallParent.transform.GetChild(i).gameObject.SetActive(true);
                if (DataMgr.Instance.town.dataHouse.isWallArr[i] == eIS_WALL_STATE.Select)
                {
                    SelectWall(i);
                }
            }
        }
    }

    /// <summary>
    /// 벽지선택, 변경
    /// </summary>
    void SelectWall(int wallIndex)
    {
        // The old highlight is turned off and its state set back to Open before the new one is
        // marked. For example, with current 2 and a choice of 4, slot 2 becomes Open, slot 4
        // becomes Select and currentWallIndex becomes 4.
        if (currentWallIndex >= 0)
        {
            wallParent.transform.GetChild(currentWallIndex).FindChild("image_select").gameObject.SetActive(false);
            DataMgr.Instance.town.dataHouse.isWallArr[currentWallIndex] = eIS_WALL_STATE.Open;
        }
        wallParent.transform.GetChild( wallIndex ).FindChild( "image_select" ).gameObject.SetActive( true );
        DataMgr.Instance.town.dataHouse.isWallArr[wallIndex] = eIS_WALL_STATE.Select;
        currentWallIndex = wallIndex;
        // The chosen sprite is also placed on gameScreenParent/bg in the main scene. wallIndex
        // must be below wallSpriteArr.Length.
        UIMgr.Instance.sceneMain.transform.FindChild( "gameScreenParent" ).FindChild( "bg" ).GetComponent<Image>().sprite = wallSpriteArr[wallIndex];
    }

}
