/*
 * Runs the wealth panel. There is one child panel per eWEALTH value: the main panel lists category
 * buttons, and each of the other panels holds WEALTH_MAX_NUM Wealth items. Init builds a grid of
 * items indexed by category and slot and gives them sprites from one flat array. SetButton wires
 * buy/sell toggles, navigation and a sell-all button. currnetWealthMenu records the shown panel;
 * CheckButton refreshes buy buttons for that category only, and ChangeMenu swaps the panel, scroll
 * content, title and UIMgr menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMain_Wealth : BaseUI
{
    /// <summary>
    /// Count of eWEALTH values; the category arrays are one shorter because main is not a category.
    /// </summary>
    int wealthLength;

    public GameObject[,] wealthArr;
    public GameObject[] wealthMenuArr;
    public Sprite[] wealthSpriteArr;
    public Text txt_totalWealth;
    public Text txt_wealthTitle;
    public Text txt_totalStartWealth;
    public Text[] txt_wealthStartArr;
    public Text[] txt_wealthArr;
    public Button[] btn_wealthMenuArr;
    public Button btn_sellAllWealth;
    public Button btn_goMain;
    public Button btn_back;

    /// <summary>
    /// Category buttons map index j to (eWEALTH)j and CheckButton uses this value as a wealthArr
    /// row, so category values run from 0 to wealthLength-2.
    /// </summary>
    eWEALTH currnetWealthMenu;
    ScrollRect scrollRect;

    private void OnEnable()
    {
        DataMgr.UICheckButton += CheckButton;
        // Each time the panel is enabled, it returns to the main category list.
        ChangeMenu(eWEALTH.main);
    }

    private void OnDisable()
    {
        DataMgr.UICheckButton -= CheckButton;
    }

    public override void Init()
    {
        scrollRect = GetComponent<ScrollRect>();

        wealthLength = System.Enum.GetNames(typeof(eWEALTH)).Length;

        // Wealth 메뉴 초기화
        wealthMenuArr = new GameObject[wealthLength];
        for (int i = 0; i < wealthLength; i++)
        {
            // Child i under this object is the panel for eWEALTH value i, so the child order must
            // follow the enum.
            wealthMenuArr[i] = transform.GetChild(i).gameObject;
        }

        btn_wealthMenuArr = new Button[wealthLength - 1];
        wealthArr = new GameObject[wealthLength - 1, DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM];
        txt_wealthStartArr = new Text[wealthLength - 1];
        txt_wealthArr = new Text[wealthLength - 1];

        for (int j = 0; j < wealthLength - 1; j++)
        {
            // 자산메뉴버튼
            btn_wealthMenuArr[j] = wealthMenuArr[(int)eWEALTH.main].transform.FindChild("scrollMenu").GetChild(j).GetComponent<Button>();

            // In each category panel, children 0 and 1 are the purchase-total and value-total
            // labels, and the items start at child 2.
            txt_wealthStartArr[j] = wealthMenuArr[j].transform.GetChild(0).GetComponent<Text>();
            txt_wealthArr[j] = wealthMenuArr[j].transform.GetChild(1).GetComponent<Text>();

            for (int k = 0; k < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; k++)
            {
                wealthArr[j, k] = transform.GetChild(j).GetChild(k + 2).gameObject;
                wealthArr[j, k].GetComponent<Wealth>().Init(j, k);
                // Sprites come from one flat array at category * WEALTH_MAX_NUM + slot. With 5
                // slots, category 1, slot 2 uses sprite 7, which also fills that thumbnail on the
                // category button.
                wealthArr[j, k].transform.FindChild("image_profile").GetComponent<Image>().sprite = wealthSpriteArr[j * DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM + k];
                btn_wealthMenuArr[j].transform.FindChild("image_wealthList").GetChild(k).GetComponent<Image>().sprite = wealthSpriteArr[j * DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM + k];
            }
        }

        btn_sellAllWealth = wealthMenuArr[(int)eWEALTH.main].transform.FindChild("btn_sellAllWealth").GetComponent<Button>();

        // main ui
        txt_totalStartWealth = transform.FindChild("main").FindChild("txt_totalStartWealth").GetComponent<Text>();
        txt_totalWealth = transform.FindChild("main").FindChild("txt_totalWealth").GetComponent<Text>();
        txt_wealthTitle = transform.FindChild("topBar").FindChild("txt_wealthTitle").GetComponent<Text>();

    }

    public override void SetText()
    {
        // main ui
        txt_totalStartWealth.text = "총구매가: " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalStartWealthCost());
        txt_totalWealth.text = "총자산: " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.totalWealthCost);

        // Categories 0, 1 and 2 (collectibles, real estate, buildings) are labelled by fixed
        // index, so exactly three category rows are assumed.
        txt_wealthStartArr[0].text = "수집품 총구매가 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalStartWealthCost(0));
        txt_wealthStartArr[1].text = "부동산 총구매가 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalStartWealthCost(1));
        txt_wealthStartArr[2].text = "건축물 총구매가 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalStartWealthCost(2));

        txt_wealthArr[0].text = "수집품 총자산 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalWealthCost(0));
        txt_wealthArr[1].text = "부동산 총자산 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalWealthCost(1));
        txt_wealthArr[2].text = "건축물 총자산 : " + ConvertUnit.SetUnitForCash(DataMgr.Instance.main.dataWealth.GetTotalWealthCost(2));
        
    }

    public override void SetButton()
    {
        // 메뉴버튼, 뒤로가기
        for (int i = 0; i < btn_wealthMenuArr.Length; i++)
        {
            // Copies the index so each listener keeps its own value; the for-loop variable is
            // shared by all closures.
            var tmp = i;
            btn_wealthMenuArr[tmp].onClick.AddListener(() => ChangeMenu((eWEALTH)tmp));
        }

        btn_goMain.onClick.AddListener(() => UIMgr.Instance.sceneMain.ChangeMenu(eMENU.main));
        btn_back.onClick.AddListener(() => ChangeMenu(eWEALTH.main));

        // Sells every item in every category, sets the total value to zero, then refreshes the
        // labels and thumbnail tints.
        btn_sellAllWealth.onClick.AddListener(() =>
        {
            for (int i = 0; i < wealthLength - 1; i++)
            {
                for (int j = 0; j < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; j++)
                {
                    wealthArr[i, j].GetComponent<Wealth>().SellWealth();
                }
            }
            DataMgr.Instance.main.dataWealth.totalWealthCost = 0.0;
            SetText();
            CheckWealthList();
        });

        for (int i = 0; i < wealthLength - 1; i++)
        {
            for (int j = 0; j < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; j++)
            {
                var tmp_i = i;
                var tmp_j = j;

                wealthArr[i, j].GetComponent<Button>().onClick.AddListener(() => 
                {
                    // Each item works as a toggle: one in soldOut state is bought using the same
                    // flat index as its sprite, and any other state sells it.
                    if (wealthArr[tmp_i, tmp_j].GetComponent<Wealth>().state == eWEALTH_STATE.soldOut)
                    {
                        wealthArr[tmp_i, tmp_j].GetComponent<Wealth>().BuyWealth(tmp_i * DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM + tmp_j);
                    }
                    else
                    {
                        wealthArr[tmp_i, tmp_j].GetComponent<Wealth>().SellWealth();
                    }
                    // Refreshes the buy buttons of the shown category after the change.
                    CheckButton();
                });
            }
        }
    }

    void CheckButton()
    {
        // if main Menu, return
        if (currnetWealthMenu == eWEALTH.main)
            return;

        for (int i = 0; i < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; i++)
        {
            wealthArr[(int)currnetWealthMenu, i].GetComponent<Wealth>().CheckBuyButton();
        }
    }

    public void ChangeMenu(eWEALTH menu)
    {
        currnetWealthMenu = menu;

        // Runs before the panels are toggled, using the menu just stored.
        CheckButton();

        for (int i = 0; i < wealthMenuArr.Length; i++)
        {
            wealthMenuArr[i].SetActive(false);
        }

        if (menu == eWEALTH.main)
        {
            btn_back.gameObject.SetActive(false);
            // On main, the scroll view moves the category button list; on a category, it moves
            // that category's panel.
            scrollRect.content = wealthMenuArr[(int)menu].transform.FindChild("scrollMenu").GetComponent<RectTransform>();
            txt_wealthTitle.text = "자산";

            CheckWealthList();
            UIMgr.Instance.ChangeMenuState(eMENU_STATE.main_menu);
        }
        else
        {
            btn_back.gameObject.SetActive(true);
            scrollRect.content = wealthMenuArr[(int)menu].GetComponent<RectTransform>();
            // The title copies the text of that category's menu button.
            txt_wealthTitle.text = btn_wealthMenuArr[(int)menu].transform.GetComponentInChildren<Text>().text;
            UIMgr.Instance.ChangeMenuState(eMENU_STATE.main_menu_wealth);
        }
        
        wealthMenuArr[(int)menu].SetActive(true);        
    }

    /// <summary>
    /// Tints each thumbnail on the category buttons: white for items in notSoldOut state and gray
    /// for all others. It runs on returning to main and after a sell-all.
    /// </summary>
    void CheckWealthList()
    {
        for (int i = 0; i < wealthLength - 1; i++)
        {
            for(int j = 0; j < DataMgr.Instance.main.dataWealth.WEALTH_MAX_NUM; j++)
            {
                if(wealthArr[i, j].GetComponent<Wealth>().state == eWEALTH_STATE.notSoldOut)
                {
                    btn_wealthMenuArr[i].transform.FindChild("image_wealthList").GetChild(j).GetComponent<Image>().color = Config.COLOR_WHITE;
                }
                else
                {
                    btn_wealthMenuArr[i].transform.FindChild("image_wealthList").GetChild(j).GetComponent<Image>().color = Config.COLOR_GRAY;
                }
            }
        }
    }
}
