/*
 * Runs a three-minute sleep countdown for the town. SetSleep records the start time and starts a
 * once-per-second coroutine on DataMgr, which recomputes the remaining time from that stored
 * start, updates the timer text on this panel and on the main scene, and calls WakeUp when the
 * time reaches zero. WakeUp advances the day counters, resets the town menu and stops the
 * coroutine. The player can also wake early by spending one mana or by finishing an ad; ad results
 * arrive through the Ads events, which are subscribed only while this panel is enabled.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class SceneTown_Sleep : BaseUI
{
    public Text txt_sleepTime;
    public Button btn_wakeUpWithAds;
    public Button btn_wakeUpWithMana;
    /// <summary>
    /// Length of one sleep in seconds, so a fresh sleep shows 03:00.
    /// </summary>
    public readonly double SLEEP_TIME_SECONDS = 180;
    public TimeSpan remainSleepTime;
    /// <summary>
    /// Holds the most recently started DecreaseSleepTime run so WakeUp can stop the one that is
    /// still waiting.
    /// </summary>
    IEnumerator sleepCoroutine;

    void OnEnable()
    {
        CheckSleepTime();
        SetText();

        Ads.finishedAds += finishedAds;
        Ads.failedAds += failedAds;
    }

    void OnDisable()
    {
        Ads.finishedAds -= finishedAds;
        Ads.failedAds -= failedAds;
    }

    public override void Init()
    {
        txt_sleepTime = transform.FindChild("txt_sleepTime").GetComponent<Text>();
        btn_wakeUpWithMana = transform.FindChild("btn_wakeUpWithMana").GetComponent<Button>();
        btn_wakeUpWithAds = transform.FindChild("btn_wakeUpWithAds").GetComponent<Button>();
    }

    public override void SetText()
    {
        // Only Minutes and Seconds are printed, so 80 remaining seconds show as "01:20".
        txt_sleepTime.text = string.Format("{0:D2}:{1:D2}", remainSleepTime.Minutes, remainSleepTime.Seconds);

        UIMgr.Instance.sceneMain.txt_remainTime.text = string.Format("{0:D2}:{1:D2}", remainSleepTime.Minutes, remainSleepTime.Seconds);
    }

    public override void SetButton()
    {
        btn_wakeUpWithAds.onClick.AddListener(() => { ShowAdsForWake(); });
        btn_wakeUpWithMana.onClick.AddListener(() => { WakeUpWithMana(); });
    }

    /// <summary>
    /// Each pass waits one second and, if still asleep, starts a new instance of itself instead of
    /// looping, storing it in sleepCoroutine. It runs on DataMgr, so it keeps going while this
    /// panel is inactive.
    /// </summary>
    IEnumerator DecreaseSleepTime()
    {
        CheckSleepTime();
        SetText();

        yield return new WaitForSeconds(1.0f);

        if (DataMgr.Instance.town.dataSleep.isSleep == true)
        {
            DataMgr.Instance.StartCoroutine(sleepCoroutine = DecreaseSleepTime());
        }
    }

    public void CheckSleepTime()
    {
        // The remaining time is derived from the saved start rather than counted down, so it stays
        // correct after the panel has been closed: a sleep started 100 s ago gives 180 - 100 = 80
        // s.
        remainSleepTime = TimeSpan.FromSeconds((SLEEP_TIME_SECONDS - (DateTime.Now - DataMgr.Instance.town.dataSleep.startSleepTime).TotalSeconds));

        if (remainSleepTime.TotalSeconds <= 0)
        {
            WakeUp();
        }
    }

    public void SetSleep()
    {
        // Calling this again while already asleep keeps the original start time instead of
        // restarting the three minutes.
        if (DataMgr.Instance.town.dataSleep.isSleep == false)
        {
            DataMgr.Instance.town.dataSleep.isSleep = true;
            DataMgr.Instance.town.dataSleep.startSleepTime = DateTime.Now;
        }

        UIMgr.Instance.sceneTown.ChangeTitleIconSetSleep(true);

        DataMgr.Instance.StartCoroutine(sleepCoroutine = DecreaseSleepTime());
    }

    public void WakeUp()
    {
        DataMgr.Instance.town.dataSleep.isSleep = false;

        DataMgr.Instance.town.townCurrentDay++;

        // The day of the week cycles through 0–6: from 6 the increment gives 7, which wraps to 0,
        // while townTotalDay keeps counting up.
        if (DataMgr.Instance.town.townCurrentDay > 6)
        {
            DataMgr.Instance.town.townCurrentDay = 0;
        }

        DataMgr.Instance.town.townTotalDay++;
        DataMgr.Instance.town.townCurrentTime = 8;

        UIMgr.Instance.sceneTown.ChangeTitleIconSetSleep(false);

        UIMgr.Instance.sceneTown.ResetAllMenuDone();

        UIMgr.Instance.sceneTown.ChangeMenu(eTOWN_MENU.main);

        // Input blocking follows whether the town scene object is currently active.
        InputMgr.Instance.blockInput = UIMgr.Instance.sceneTown.gameObject.activeSelf;

        DataMgr.Instance.StopCoroutine(sleepCoroutine);
    }

    public void WakeUpWithMana()
    {
        if (DataMgr.Instance.mana >= 1)
        {
            DataMgr.Instance.SubtractMana(1);
            WakeUp();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나가 부족합니다.");
        }
    }

    public void ShowAdsForWake()
    {
        DataMgr.Instance.ads.ShowAd();
    }

    public void finishedAds()
    {
        WakeUp();
    }

    public void failedAds()
    {
        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "<size=50>광고보기를 실패했습니다.</size>");
    }
}
