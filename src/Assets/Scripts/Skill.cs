/*
 * Drives one skill entry: mana-priced level-ups, the use button on the skill bar, and a cooldown
 * whose start time lives in the beggar save data so it outlasts a restart. Init must run first,
 * after skillType is set, since it finds the UI by that value and computes stat and cost;
 * SetButton then wires the level-up and use buttons. DoSkill starts the cooldown and the effect,
 * and those coroutines run on UIMgr's instance, polling every half second until the cooldown ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections; 
using CodeStage.AntiCheat.ObscuredTypes; 

public class Skill : MonoBehaviour
{
    public eSKILL skillType; 
    public int startCost; 
    /// <summary>
    /// Mana needed for the next level; GetCost makes it equal to the current level.
    /// </summary>
    public ObscuredInt currentCost; 

    public Image image_profile; 
    Image image_skill; 
    Image image_cool; 
    Image image_fill; 
    Image image_lock; 

    Text txt_name;
    Text txt_level; 
    Text txt_cost;
    Text txt_reward; 
    Text txt_description; 
    Text txt_coolTime; 

    Button btn_doSkill;
    
    public GameObject skillEfect; 

    int startStat;
    ObscuredInt currentStat; 
    
    ObscuredInt statAddValue; 

    /// <summary>
    /// Cap checked by the level-up button handler and by CheckCanLevelUp; LevelUp itself does not
    /// check it.
    /// </summary>
    public readonly int maxLevel = 20; 

    /// <summary>
    /// Cooldown length in seconds; a full 600 s displays as 10:00.
    /// </summary>
    public readonly ObscuredDouble COOL_TIME_SECONDS = 600; 
    public ObscuredBool onSkillCool = false; 
    System.TimeSpan remainCoolTime; 

    public void Init()
    {
        image_skill = GetComponent<Image>();
        image_profile = transform.FindChild("image_profile").GetComponent<Image>(); 
        image_lock = transform.FindChild("image_lock").GetComponent<Image>(); 

        txt_level = transform.FindChild("txt_level").GetComponent<Text>();
        txt_cost = transform.FindChild("image_buy").FindChild("txt_cost").GetComponent<Text>();
        txt_reward = transform.FindChild("image_buy").FindChild("txt_reward").GetComponent<Text>();
        txt_description = transform.FindChild("txt_description").GetComponent<Text>();

        // The use button is found on the sibling skill bar by appending the numeric value of
        // skillType to its name.
        btn_doSkill = transform.parent.FindChild("skillBar").FindChild("btn_doSkill" + (int)skillType).GetComponent<Button>();
        image_cool = btn_doSkill.transform.FindChild("image_cool").GetComponent<Image>();
        image_fill = btn_doSkill.transform.FindChild("image_fill").GetComponent<Image>();
        txt_coolTime = btn_doSkill.transform.FindChild("txt_coolTime").GetComponent<Text>();

        skillEfect = UIMgr.Instance.sceneMain.transform.FindChild("skillEfectParent").FindChild("skillEfect" + (int)skillType).gameObject; 

        startStat = SkillData.startStat[(int)skillType]; 
        statAddValue = SkillData.statAddValue[(int)skillType]; 
        currentStat = CalculateStat(); 

        currentCost = GetCost();
        
        // Unlock only when a level is already saved; at level 0 the lock images stay up and
        // DoSkill refuses to run.
        if (DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] > 0)
        {
            Unlock(); 
        }

        CheckCoolTimeForInit(); 

    }

    public void SetText()
    {
        txt_level.text = "Lv " + DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType]; 

        txt_cost.text = GetCost() + " 개";

        switch (skillType)
        {
            case eSKILL.skill0:
                txt_reward.text = "+50/탭";
                txt_description.text = "한방에 클릭당 골드 " + currentStat.ToString() + "배 획득";
                break;
            case eSKILL.skill1:
                txt_reward.text = "+2/초당 탭";
                txt_description.text = "30초 동안 초당 " + currentStat.ToString() + "번 탭";
                break;
        }
    }

    public void SetButton()
    {
        // The first Button among this entry's children is taken as the level-up button.
        GetComponentInChildren<Button>().onClick.AddListener(() =>
       {
           if (DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] < maxLevel)
           {
               LevelUp();
           }
           else
           {
               UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "스킬 레벨을 \n더 이상 올릴 수 없습니다.");
           }
       });

        btn_doSkill.onClick.AddListener(() =>
        {
            DoSkill();
        });
    }

    public void LevelUp()
    {
        // The level is raised before cost and stat are recomputed, since both read it, and
        // CheckCanLevelUp then refreshes colour and text.
        if (DataMgr.Instance.mana >= currentCost)
        {
            DataMgr.Instance.SubtractMana(currentCost);
            DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType]++;
            currentCost = GetCost();
            currentStat = CalculateStat();
            CheckCanLevelUp();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나가 부족합니다.");
        }
    }

    public void CheckCanLevelUp()
    {
        if (DataMgr.Instance.mana >= currentCost && DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] < maxLevel)
        {
            image_skill.color = Config.COLOR_GOLD;
        }
        else
        {
            image_skill.color = Config.COLOR_WHITE;
        }

        SetText(); 
    }

    /// <summary>
    /// Cost is simply the current level: level 3 costs 3 mana for the next level, and level 0 costs
    /// 0.
    /// </summary>
    public int GetCost()
    {
        return DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType];
    }

    public int CalculateStat()
    {
        if (DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] > 0)
        {
            // Linear growth from level 1: with startStat 10 and statAddValue 5, level 3 gives 10 +
            // 5 × 2 = 20; level 0 returns startStat as well.
            return startStat + statAddValue * (DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] - 1); 
        }
        else
        {
            return startStat; 
        }
    }

    public void DoSkill()
    {
        // Three gates: not cooling down, unlocked (level above 0), and no item active; only the
        // item case shows a popup, the others do nothing.
        if(!onSkillCool)
        {
            if (DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] > 0)
            {
                if (!UIMgr.Instance.sceneMain.onItem)
                {
                    onSkillCool = true;
                    image_cool.gameObject.SetActive(true);
                    txt_coolTime.gameObject.SetActive(true);
                    // Saving the start time before the coroutine starts lets WaitingCoolTime, and
                    // after a restart CheckCoolTimeForInit, work out the remaining time.
                    DataMgr.Instance.main.dataBeggar.skillStartCoolTime[(int)skillType] = System.DateTime.Now;
                    StartWaitingCoolTime();
                    switch (skillType)
                    {
                        case eSKILL.skill0:
                            // One-off payout: cash per tap multiplied by the current stat.
                            DataMgr.Instance.AddCash(DataMgr.Instance.GetTotalCashPerTab() * currentStat);
                            UIMgr.Instance.StartCoroutine(ShowEffect0());
                            break;
                        case eSKILL.skill1:
                            UIMgr.Instance.StartCoroutine(ShowEffect1());
                            break;
                    }
                }
                else
                {
                    UIMgr.Instance.popup.ShowDefaultPopup(image_profile.sprite, "<size=50>아이템이 사용중입니다.</size>");
                }
            }
        }
      
    }

    IEnumerator ShowEffect0()
    {
        skillEfect.SetActive(true);
        SoundMgr.Instance.PlaySkill(eSKILL_SOUND.skill0); 
        yield return new WaitForSeconds(3); 
        skillEfect.SetActive(false);
    }

    IEnumerator ShowEffect1()
    {
        skillEfect.SetActive(true);
        SoundMgr.Instance.PlayEvent(eEVENT_SOUND.skill1); 
        // Set before AutoTab starts, since its loop runs only while this flag is true; clearing it
        // after 30 s ends that loop.
        UIMgr.Instance.sceneMain.onSkill = true; 
           
        UIMgr.Instance.StartCoroutine(AutoTab());
        yield return new WaitForSeconds(30);
        UIMgr.Instance.sceneMain.onSkill = false;
        SoundMgr.Instance.StopEvent();
        skillEfect.SetActive(false);
    }

    IEnumerator AutoTab()
    {
        while (UIMgr.Instance.sceneMain.onSkill)
        {       
            // Tap interval is 1/currentStat seconds, e.g. stat 4 gives 0.25 s, about 120 taps over
            // 30 s. The add comes after the wait, so a wait still running when the flag clears
            // pays once more.
            yield return new WaitForSeconds(1f / currentStat); 
            DataMgr.Instance.AddCashByCashPerTab(); 
        }
    }

    public void StartWaitingCoolTime()
    {
        if (onSkillCool)
        {
            UIMgr.Instance.StartCoroutine(WaitingCoolTime());
        }
    }

    IEnumerator WaitingCoolTime()
    {
        // Remaining time is 600 minus the seconds since the saved start; after 150 s that is 450
        // s, shown as 07:30 with a fill of 1 - 450/600 = 0.25.
        remainCoolTime = System.TimeSpan.FromSeconds(COOL_TIME_SECONDS - (System.DateTime.Now - DataMgr.Instance.main.dataBeggar.skillStartCoolTime[(int)skillType]).TotalSeconds); 
        txt_coolTime.text = string.Format("{0:D2}:{1:D2}", remainCoolTime.Minutes, remainCoolTime.Seconds);
        image_fill.fillAmount = (float)(1-(remainCoolTime.TotalSeconds/ (double)COOL_TIME_SECONDS)); 

        CheckCoolTime(); 
        yield return new WaitForSeconds(0.5f);
        // Instead of looping, each run starts a fresh coroutine while the cooldown is still on.
        if (onSkillCool)
        {
            UIMgr.Instance.StartCoroutine(WaitingCoolTime());
        }
    }

    public void CheckCoolTime()
    {
        if (remainCoolTime.TotalSeconds <= 0)
        {
            image_fill.fillAmount = 0f;       
            onSkillCool = false; 
            image_cool.gameObject.SetActive(false);
            txt_coolTime.gameObject.SetActive(false);
        }
    }

    public void CheckCoolTimeForInit()
    {
        remainCoolTime = System.TimeSpan.FromSeconds(COOL_TIME_SECONDS - (System.DateTime.Now - DataMgr.Instance.main.dataBeggar.skillStartCoolTime[(int)skillType]).TotalSeconds);
       
        // At load, less than one second left already counts as finished, while the polling check
        // in CheckCoolTime waits for zero or less.
        if (remainCoolTime.TotalSeconds <= 1)
        {  
            image_fill.fillAmount = 0f;
            onSkillCool = false;
            image_cool.gameObject.SetActive(false);
            txt_coolTime.gameObject.SetActive(false);
        }
        else
        {
            onSkillCool = true;
            image_cool.gameObject.SetActive(true);
            txt_coolTime.gameObject.SetActive(true);
            StartWaitingCoolTime(); 
        }
    }

    public void Unlock()
    {
        if(DataMgr.Instance.main.dataBeggar.skillLevel[(int)skillType] == 0)
        {
            // At level 0 the cost is 0, so this first LevelUp passes the mana check whenever mana
            // is not negative and grants level 1.
            LevelUp(); 
        }
        image_lock.gameObject.SetActive(false); 
        btn_doSkill.transform.FindChild("image_lock").gameObject.SetActive(false); 
    }
}
