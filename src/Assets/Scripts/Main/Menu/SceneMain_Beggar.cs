/*
 * Drives the beggar menu panel. Init finds the level-up button and one Skill child per eSKILL
 * value, and SetText and SetButton pass their calls on to those buttons. While the panel is
 * enabled, it listens to DataMgr.UICheckButton so each button's level-up state is checked again
 * whenever that event fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMain_Beggar : BaseUI
{
    public Button btn_beggar;
    public Skill[] skillArr;

    private void OnEnable()
    {
        // The handler is added in OnEnable and removed in OnDisable, so only a visible panel
        // reacts, and it is checked once right away.
        DataMgr.UICheckButton += CheckButton;
        CheckButton();

        // Each time the panel is enabled, every skill restarts its waiting cooldown; the loop is
        // skipped when the first slot holds no Skill.
        if (skillArr[0] != null)
        {
            for (int i = 0; i < skillArr.Length; i++)
            {
                skillArr[i].StartWaitingCoolTime();
            }
        }
    }

    private void OnDisable()
    {
        DataMgr.UICheckButton -= CheckButton;
    }

    public override void Init() 
    {
        btn_beggar = transform.FindChild("btn_beggar").GetComponent<Button>();
        btn_beggar.GetComponent<BtnBeggar>().Init();
        // There is one slot per eSKILL name, and children must be named btn_skill0, btn_skill1 and
        // so on in that order, or the lookup finds nothing.
        skillArr = new Skill[System.Enum.GetNames(typeof(eSKILL)).Length];
        
        for(int i = 0; i < skillArr.Length; i++)
        {
            skillArr[i] = transform.FindChild("btn_skill" + i).GetComponent<Skill>();
             skillArr[i].Init();
        }
    }

    public override void SetText()
    {
        btn_beggar.GetComponent<BtnBeggar>().SetText();

        for (int i = 0; i < skillArr.Length; i++)
        {
            skillArr[i].SetText();
        }
    }

    public override void SetButton()
    {
        btn_beggar.onClick.AddListener(() => btn_beggar.GetComponent<BtnBeggar>().LevelUp());

        for (int i = 0; i < skillArr.Length; i++)
        {
            skillArr[i].SetButton();
        }
    }

    private void CheckButton()
    {
        btn_beggar.GetComponent<BtnBeggar>().CheckCanLevelUp();

        for (int i = 0; i < skillArr.Length; i++)
        {
            skillArr[i].CheckCanLevelUp();
        }
    }
}
