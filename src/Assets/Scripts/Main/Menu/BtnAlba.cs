/*
 * Drives one worker hire button. The GameObject name is parsed as an index, and that index picks
 * both the Alba record and the profile icon. A negative level means the worker is locked. Init
 * resolves the child UI once and SetText redraws it from the record. LevelUp checks cash and the
 * level cap, and from level 10 it unlocks the sibling named by the next index.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class BtnAlba : BaseUI
{
    public Alba alba;
    private Image image_btn;
    private Image image_profile;
    private Image image_lock;
    private Text txt_name;
    private Text txt_level;
    private Text txt_cost;
    private Text txt_rewardCashPerSeconds;
    private Text txt_currentCashPerSeconds;
    private Text txt_buff;
    private Text txt_lock;

    public override void Init()
    {
        // The GameObject name must be a plain integer that is a valid index into albaArr, and the
        // same index selects the icon below.
        alba = DataMgr.Instance.main.dataAlba.albaArr[Convert.ToInt32(gameObject.name)];
        InitImage();
        InitText();
        SetText();
        image_profile.sprite = UIMgr.Instance.sceneMain.albaIconArr[Convert.ToInt32(gameObject.name)];
    }

    private void InitImage()
    {
        image_btn = GetComponent<Image>();
        image_profile = transform.FindChild("image_profile").GetComponent<Image>();
    }

    private void InitText()
    {
        txt_name = transform.FindChild("txt_name").GetComponent<Text>();
        txt_level = transform.FindChild("txt_level").GetComponent<Text>();
        txt_currentCashPerSeconds = transform.FindChild("txt_currentCashPerSeconds").GetComponent<Text>();
        txt_cost = transform.FindChild("image_buy").FindChild("txt_cost").GetComponent<Text>();
        txt_rewardCashPerSeconds = transform.FindChild("image_buy").FindChild("txt_rewardCashPerSeconds").GetComponent<Text>();
        txt_lock = transform.FindChild("image_lock").FindChild("txt").GetComponent<Text>();
        txt_buff = transform.FindChild("txt_buff").GetComponent<Text>();

        // For a locked worker, the lock panel is the parent of txt_lock. Its message names the
        // worker at the previous index as the one that must reach level 10.
        if ((int)alba.level < 0)
        {
            // 잠김 텍스트 활성화
            txt_lock.transform.parent.gameObject.SetActive(true);
            txt_lock.text = alba.albaName + " 알바 잠김\n(조건:" +
            DataMgr.Instance.main.dataAlba.albaArr[
                Convert.ToInt32(gameObject.name) - 1].albaName +
                " 10레벨)";
        }
        else
        {
            // UnLock텍스트 비활성화
            txt_lock.transform.parent.gameObject.SetActive(false);
        }
    }

    public override void SetText()
    {
        txt_name.text = alba.albaName;
        // The (MAX) suffix appears only when the level equals maxLevel exactly.
        if ((int)alba.level == alba.maxLevel)
        {
            txt_level.text = "Lv " + alba.level + " (MAX)";
        }
        else
        {
            txt_level.text = "Lv " + alba.level;
        }


        txt_cost.text = "비용" + ConvertUnit.SetUnitForCash(
            alba.currentCost);
        // Shows the gain from one more level, rounded up. If GetCashPerSeconds(level + 1) gave
        // 12.3 and the current rate were 10, SetUnitForCash would format 3.
        txt_rewardCashPerSeconds.text = "+" + 
        ConvertUnit.SetUnitForCash(Math.Ceiling(
            alba.GetCashPerSeconds((int)alba.level + 1) - 
            (double)alba.currentCashPerSeconds)) + "/초";
        txt_currentCashPerSeconds.text = ConvertUnit.SetUnitForCash(
            alba.currentCashPerSeconds) + "/초";

        // Buffs are held as fractions and shown as percentages, so 0.15 reads 15%.
        txt_buff.text = "클릭 버프 : " + (double)alba.currentTabBuff * 100 + 
        "% / 초당 버프 : " + (double)alba.currentSecondsBuff * 100 + "%";
    }

    public void LevelUp()
    {
        // 언락 상태에서 + 코스트가 충분할 때 + 맥스레벨이 아닐 때
        if ((int)alba.level >= 0 && DataMgr.Instance.cash >= alba.currentCost &&
        (int)alba.level < alba.maxLevel)
        {
            // Level 0 means unlocked but never hired. The worker's cartoon plays on that first
            // level-up, before alba.LevelUp changes the level.
            if((int)alba.level == 0)
            {
                CartoonMgr.Instance.popupCartoon.ShowCartoon(eCARTOON.alba, 
                    Convert.ToInt32(gameObject.name));
            }            

            alba.LevelUp();

            // 10레벨 이상이면 다음 알바 오픈
            if ((int)alba.level >= 10)
            {
                // The last index has no next sibling to unlock.
                if (gameObject.name != 
                    (DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM - 1).ToString())
                {
                    transform.parent.FindChild((
                        Convert.ToInt32(gameObject.name) + 1) + "")
                    .GetComponent<BtnAlba>().UnLock();
                }
            }

            SetText();
            CheckCanLevelUp();
        }
    }

    public void CheckCanLevelUp()
    {
        if (DataMgr.Instance.cash >= alba.currentCost && (int)alba.level <
            alba.maxLevel)
        {
            image_btn.color = Config.COLOR_GOLD;
        }
        else
        {
            image_btn.color = Config.COLOR_WHITE;
        }
    }

    public void UnLock()
    {
        // Only a locked worker is moved to level 0, so calling this on an unlocked one changes
        // nothing.
        if ((int)alba.level < 0)
        {
            alba.level = 0;
            // 잠김 텍스트 비활성화
            txt_lock.transform.parent.gameObject.SetActive(false);
            SetText();
        }
    }
}
