/*
 * Shows and upgrades the beggar's per-click income on its button. Init resolves the child texts
 * and ends with SetText, so the public beggar field must be set before Init runs. LevelUp and
 * CheckCanLevelUp test only cash against the current cost, with no level cap. CheckCanLevelUp also
 * redraws every text. DebugLevelUp raises the level directly and applies this file's per-click and
 * cost formulas without a cash check.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class BtnBeggar : BaseUI
{
    public Beggar beggar;
    private Image image_btn;
    private Text txt_name;
    private Text txt_level;
    private Text txt_cost;
    private Text txt_rewardCashPerTab;
    private Text txt_currentCashPerTab;
    private Text txt_changeCashPerTab;
    private Text txt_cashPerTabBuff;
    private Text txt_cashPerSecondsBuff;
    private Text txt_LogoutBuff;

    public override void Init()
    {
        image_btn = GetComponent<Image>();
        txt_name = transform.FindChild("txt_name").GetComponent<Text>();
        txt_level = transform.FindChild("txt_level").GetComponent<Text>();
        txt_currentCashPerTab = transform.FindChild("txt_currentCashPerTab")
            .GetComponent<Text>();
        txt_cost = transform.FindChild("image_buy").FindChild("txt_cost")
            .GetComponent<Text>();
        txt_rewardCashPerTab = transform.FindChild("image_buy")
            .FindChild("txt_rewardCashPerTab").GetComponent<Text>();

        txt_changeCashPerTab = transform.FindChild("image_info")
        .FindChild("txt_changeCashPerTab").GetComponent<Text>();
        txt_cashPerTabBuff = transform.FindChild("image_info")
        .FindChild("txt_cashPerTabBuff").GetComponent<Text>();
        txt_cashPerSecondsBuff = transform.FindChild("image_info")
        .FindChild("txt_cashPerSecondsBuff").GetComponent<Text>();
        txt_LogoutBuff = transform.FindChild("image_info")
        .FindChild("txt_LogoutBuff").GetComponent<Text>();
        SetText();
    }

    public override void SetText()
    {
        txt_name.text = beggar.beggarName;
        txt_level.text = "Lv " + beggar.level;
        txt_cost.text = "비용 " + ConvertUnit.SetUnitForCash(
            beggar.currentCost);
        // The shown reward is level × 0.1 rounded up, so level 5 reads +1 and level 11 reads +2.
        txt_rewardCashPerTab.text = "+" + 
        ConvertUnit.SetUnitForCash(Math.Ceiling(
            (int)beggar.level * 0.1)) + "/클릭";
        txt_currentCashPerTab.text = ConvertUnit.SetUnitForCash(
            beggar.currentCashPerTab) + "/클릭";

        // Pairs the beggar's own per-click value with DataMgr's total per-click value.
        txt_changeCashPerTab.text = "현재 : " + ConvertUnit.SetUnitForCash(
            beggar.currentCashPerTab) + "->" 
            + ConvertUnit.SetUnitForCash(DataMgr.Instance.GetTotalCashPerTab());
        txt_cashPerTabBuff.text = "클릭 버프 : +" + DataMgr.Instance.GetTabBuff() + "%";
        txt_cashPerSecondsBuff.text = "초당 버프 : +" + DataMgr.Instance.GetSecondsBuff() + "%";
        txt_LogoutBuff.text = "비접속보상 : +" + DataMgr.Instance.GetRewardBuff() + "%";
    }

    public void LevelUp()
    {
        if (DataMgr.Instance.cash >= beggar.currentCost)
        {
            beggar.LevelUp();
            CheckCanLevelUp();
            SetText();
        }
    }

    public void CheckCanLevelUp()
    {
        if (DataMgr.Instance.cash >= beggar.currentCost)
        {
            image_btn.color = Config.COLOR_GOLD;
        }
        else
        {
            image_btn.color = Config.COLOR_WHITE;
        }
        // Because of this call, every affordability check also refreshes all texts.
        SetText();
    }

    public void DebugLevelUp()
    {
        // This is tested before the increment, so the object is shown only if the level was
        // already 0 or more.
        if((int)beggar.level >= 0)
        {
            beggar.gameObject.SetActive(true);
        }

        // 레벨업
        beggar.level++;

        // 클릭당 골드 계산
        beggar.currentCashPerTab += (double)((int)beggar.level * 0.1f);
        // The increment above uses the new level, so going from 4 to 5 adds 0.5 to the per-click
        // value before it is passed to DataMgr.
        DataMgr.Instance.SetCashPerTab(beggar.currentCashPerTab);

        // 코스트 변경
        beggar.currentCost = Math.Round(beggar.startCost *
            Math.Pow(1.05, (int)beggar.level));

        // The cost just set is startCost × 1.05^level, rounded; startCost 100 at level 3 gives
        // 116.
        SetText();
    }
}
