/*
 * One donate button. Init takes its name and base cost from the DonateData index and rebuilds the
 * next cost and the total donated from the saved level. BuyDonate charges the next cost and raises
 * it, and CheckBuyButton tints the button gold when cash covers the next cost.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Donate : MonoBehaviour
{
    public string donateName;
    public ObscuredInt level;
    public double startCost;
    public double currentCost;      //다음 레벨 기부금
    public double totalCost;        //지금까지 기부한 금액

    public Image image_btn;
    public Text txt_name;
    public Text txt_level;
    public Text txt_cost;

    public void Init(int _index)
    {
        donateName = DonateData.name[_index];
        startCost = DonateData.cost[_index];

        // 레벨로부터 현재 기부금과 총 기부금 계산
        currentCost = startCost;
        totalCost = 0;
        // Example: if startCost were 100 and INCREASE_RATE 2, level 3 gives a totalCost of 100 +
        // 200 + 400 = 700 and a currentCost of 800.
        for (int i = 0; i < level; i++)
        {
            totalCost += currentCost;
            currentCost *= DonateData.INCREASE_RATE;
        }

        image_btn = GetComponent<Image>();
        txt_name = transform.FindChild("txt_name").GetComponent<Text>();
        txt_level = transform.FindChild("txt_level").GetComponent<Text>();
        txt_cost = transform.FindChild("txt_cost").GetComponent<Text>();

        SetText();
        CheckBuyButton();
    }

    public void SetText()
    {
        txt_name.text = donateName;
        txt_level.text = "Lv." + level;
        txt_cost.text = "기부금:" + ConvertUnit.SetUnitForCash(currentCost);
    }

    public void BuyDonate(int _index)
    {
        if (DataMgr.Instance.cash >= currentCost)
        {
            // The price is copied before currentCost grows, so the charge is the old price.
            double cost = currentCost;
            level++;
            totalCost += cost;
            currentCost *= DonateData.INCREASE_RATE;
            SetText();
            // SubtractCash raises UICheckButton and redraws the top bar before this button's tint
            // is updated.
            DataMgr.Instance.SubtractCash(cost);
            CheckBuyButton();

            // The first donation at a slot shows that slot's donate cartoon, chosen by _index.
            if (level == 1)
            {
                CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.townDonate, _index);
            }
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneTown.spriteArr[(int)eTOWN_MENU.donate], "돈이 부족합니다");
        }
    }

    public void CheckBuyButton()
    {
        // Gold means the next donation is affordable; it is re-checked only when called, not on
        // every cash change.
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
