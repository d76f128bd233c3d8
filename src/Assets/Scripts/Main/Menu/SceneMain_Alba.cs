/*
 * Holds the worker hire buttons. Init pairs child i with worker i and initializes its BtnAlba, and
 * SetButton routes each click to that button's LevelUp. While the panel is enabled, DataMgr's
 * UICheckButton event recolors every button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMain_Alba : BaseUI
{
    private Button[] btn_albaArr;

    void OnEnable()
    {
        // The check also runs at once so colors are current on opening. OnDisable removes the
        // handler, so hidden buttons are not updated.
        DataMgr.UICheckButton += CheckButton;
        CheckButton();
    }

    void OnDisable()
    {
        DataMgr.UICheckButton -= CheckButton;
    }

    public override void Init()
    {
        btn_albaArr = new Button[DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM];

        for (int i = 0; i < DataMgr.Instance.main.dataAlba.ALBA_MAX_NUM; i++)
        {
            btn_albaArr[i] = transform.GetChild(i).GetComponent<Button>();
            btn_albaArr[i].GetComponent<BtnAlba>().Init();
        }
    }

    public override void SetText() { }

    public override void SetButton()
    {
        for (int i = 0; i < btn_albaArr.Length; i++)
        {
            int tmp = i;
            btn_albaArr[tmp].onClick.AddListener(()
             =>
            {
                btn_albaArr[tmp].GetComponent<BtnAlba>().LevelUp();
            });
        }
    }

    private void CheckButton()
    {
        for (int i = 0; i < btn_albaArr.Length; i++)
        {
            btn_albaArr[i].GetComponent<BtnAlba>().CheckCanLevelUp();
        }
    }
}
