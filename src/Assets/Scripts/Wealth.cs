/*
 * Holds the name and base-price tables for three tiers of 20 wealth items and the behaviour of one
 * item slot. Each Wealth reads its entry from WealthData in Init, is bought at its base price,
 * rises in price while owned through AddCost, and is sold at that risen price. The soldOut state
 * is the not-owned one here: it shows the buy label, and only BuyWealth moves it to notSoldOut.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes; 

public class WealthData
{
    /// <summary>
    /// Indexed [type, index]: type 0–2 selects the tier row and index 0–19 the item; cost below
    /// uses the same layout.
    /// </summary>
    public static string[,] name = new string[,]
    {
        {"사장거지 우표","엽전","옛날 화폐","도자기","수석(돌)","공룡 화석","희귀 레코드판", "한석붕 붓글씨", "희귀 만화책", "조돈 운동화", "만수르 사인",
            "만년산 와인","한정판 만년필","보석장식 드레스","유명인의 홈런볼","희귀 바이올린","고급 알바시계","명검 한푼줍슈검","한푼 요트","전설의 황금깡통"},
        {"오피스텔","단독주택","30평 아파트","펜션","커피숍","영화관","대형마트","천문대","미술관","10층 빌딩",
            "30층 주상복합건물","아울렛 쇼핑몰","백화점","종합 병원","제주도 리조트","하와이 리조트","스키장","아쿠아리움","워터파크","테마파크"},
        { "에펠탑","피사의 사탑","모아이상","자유의 여신상","다보탑","첨성대","콜로세움","타지마할","독립문","남대문","타워브릿지",
        "개선문","그리피스 천문대","피라미드","스핑크스","남산타워","만리장성","러시모어 조각상","부르즈 할리팝","경복궁"}
    };

    public static double[,] cost = new double[,]
    {
      { 1e6, 2e6, 3e6, 5e6,1e7,2e7,3e7,5e7,6e7,7e7,1e8,2e8,3e8,5e8,6e8,7e8,8e8,1e9,1.5e9,3e9},
      { 1e8,2e8,5e8,7e8,1e9,2e9,3e9,5e9,7e9,8e9,1.5e10,3e10,5e10,6e10,8e10,1e11,2e11,3e11,4e11,5e11},
      { 6e11,7e11,8e11,9e11,1e12,2e12,3e12,4e12,5e12,6e12,7e12,8e12,9e12,1e13,1.1e13,1.2e13,1.3e13,1.4e13,1.5e13,1.6e13 }
    };
}

public class Wealth : MonoBehaviour
{

    public string wealthName;
    public double startCost;
    public ObscuredDouble currentCost; 

    public ObscuredInt state; // 0= 안구매 1= 구매  

    public Image image_btn;
    public Image image_buy;
    public Text txt_name;
    public Text txt_startCost;
    public Text txt_currentCost;
    public Text txt_increasePercent;

    /// <summary>
    /// Owned prices are clamped to at most five times startCost, so the shown rise stays between 0%
    /// and 400%.
    /// </summary>
    readonly double MAX_COST_MULTIPLE_NUM = 5; 
    public int wealthType; 
    /// <summary>
    /// Per-item drift added on each AddCost as a fraction of startCost; set by ChangeIncreaseValue.
    /// </summary>
    public double increaseValue; 
    public void Init(int type, int index)
    {
        wealthName = WealthData.name[type,index];
        startCost = WealthData.cost[type,index];
        wealthType = type; 

        ImageInit();
        TextInit();

        // Not owned: the price resets to startCost and the current-price texts, already filled by
        // TextInit from the old currentCost, stay hidden until a purchase refills them. In the
        // owned branch currentCost keeps whatever value it already holds.
        if (state == eWEALTH_STATE.soldOut)
        {
            currentCost = startCost;   
            txt_currentCost.gameObject.SetActive(false);
            txt_increasePercent.gameObject.SetActive(false);
            image_buy.sprite = UIMgr.Instance.sceneMain.buttonSpriteArr[0];
            image_buy.GetComponentInChildren<Text>().text = "구 매";
        }
        else
        {
            image_buy.sprite = UIMgr.Instance.sceneMain.buttonSpriteArr[1];
            image_buy.GetComponentInChildren<Text>().text = "판 매";
        }
    }

    void ImageInit()
    {
        image_btn = GetComponent<Image>();
        image_buy = transform.FindChild("image_buy").GetComponent<Image>();
    }

    void TextInit()
    {
        txt_name = transform.FindChild("txt_name").GetComponent<Text>();
        txt_startCost = transform.FindChild("txt_startCost").GetComponent<Text>();
        txt_currentCost = transform.FindChild("txt_currentCost").GetComponent<Text>();
        txt_increasePercent = transform.FindChild("txt_increasePercent").GetComponent<Text>();

        txt_name.text = wealthName;
        txt_startCost.text = "구매가:" + ConvertUnit.SetUnitForCash(startCost);
        txt_currentCost.text = "현재가:" + ConvertUnit.SetUnitForCash(currentCost);
        // Rise over the base price, e.g. start 1e6 and current 1.5e6 give ▲50.00%.
        txt_increasePercent.text ="▲" + (((double)this.currentCost / startCost-1)*100).ToString("f2")+"%";
    }

    public void AddCost(double changeRate)
    {
        if (state == eWEALTH_STATE.notSoldOut)
        {      
            // Moves by startCost × (changeRate + increaseValue): with start 1e6, changeRate 0.02
            // and increaseValue 0 that is +20000. Only owned items move.
            currentCost += (startCost * changeRate +startCost*increaseValue);
            if (currentCost < startCost)
            {
                currentCost = startCost;
            }
            else if (currentCost > MAX_COST_MULTIPLE_NUM * startCost)
            {
                currentCost = MAX_COST_MULTIPLE_NUM * startCost; 
            }

            txt_currentCost.text = "현재가:" + ConvertUnit.SetUnitForCash(currentCost);
            txt_increasePercent.text = "▲" + (((double)this.currentCost / startCost - 1) * 100).ToString("f2") + "%";
        }
    }

    public void CheckBuyButton()
    {
        if (state == eWEALTH_STATE.notSoldOut)
        {
            // Owned items are lemon; otherwise gold marks an affordable one and white the rest.
            image_btn.color = Config.COLOR_LEMON; 
        }
        else
        {
            if (DataMgr.Instance.cash >= currentCost)
            {
                image_btn.color = Config.COLOR_GOLD;
            }
            else
            {
                image_btn.color = Config.COLOR_WHITE;
            }
        }
    }

    public void BuyWealth(int index)
    {
        if (state == eWEALTH_STATE.soldOut)
        {
            // Init and SellWealth reset currentCost to startCost for not-owned items and AddCost
            // moves only owned ones, so after Init this check and the startCost charge use the
            // same amount.
            if (DataMgr.Instance.cash >= currentCost)
            {
                // The purchase first opens the wealth cartoon at this index, which also marks it
                // unlocked.
                CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.wealth,index);             
                state = eWEALTH_STATE.notSoldOut;
                DataMgr.Instance.SubtractCash(startCost);
                currentCost = startCost;
                txt_currentCost.text = "현재가:" + ConvertUnit.SetUnitForCash(currentCost);

                txt_increasePercent.text = "▲" + (((double)this.currentCost / startCost-1)*100).ToString("f2") + "%";
                image_btn.color = Config.COLOR_LEMON;

                txt_currentCost.gameObject.SetActive(true);
                txt_increasePercent.gameObject.SetActive(true);
                image_buy.sprite = UIMgr.Instance.sceneMain.buttonSpriteArr[1];
                image_buy.GetComponentInChildren<Text>().text = "판 매";
                DataMgr.Instance.main.dataWealth.totalWealthCost +=currentCost;
                UIMgr.Instance.sceneMain.SetText(); 
            }
        }
    }

    public void SellWealth()
    {
        if (state == eWEALTH_STATE.notSoldOut)
        {
            state = eWEALTH_STATE.soldOut;
            txt_currentCost.gameObject.SetActive(false);
            txt_increasePercent.gameObject.SetActive(false);
            // The sale removes the current price from the total and pays it out before the price
            // resets to startCost for the next purchase.
            DataMgr.Instance.main.dataWealth.totalWealthCost -= currentCost;
            UIMgr.Instance.sceneMain.SetText();
            DataMgr.Instance.AddCash(currentCost);
            currentCost = startCost;
            txt_currentCost.text = "현재가:" + ConvertUnit.SetUnitForCash(currentCost);
            // Orange stays until the next CheckBuyButton call recolours the slot.
            image_btn.color = Config.COLOR_ORANGE; 
            image_buy.sprite = UIMgr.Instance.sceneMain.buttonSpriteArr[0];
            image_buy.GetComponentInChildren<Text>().text = "구 매";
        }
    }

    public void ChangeIncreaseValue()
    {
        switch (wealthType)
        {
            case 0:
                // Random.Range with int arguments excludes the upper bound, so each factor is 0–19
                // and the product 0–6859; tier 0 gets at most 6.859e-5, tier 1 half and tier 2 a
                // quarter of that, and any zero factor gives no drift. Other types keep the
                // previous value.
                increaseValue = UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * 1e-8;
                    break;
            case 1:
                increaseValue = UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * 1e-8 * 0.5;
                break;
            case 2:
                increaseValue = UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * UnityEngine.Random.Range(0, 20) * 1e-8 * 0.25;
                break;

        }
    }
}
