/*
 * Builds the donation panel: one button per donation type, each with a Donate component that does
 * the buying, plus a label with the sum of all donations. After every purchase it checks whether
 * the donation levels now meet the MenuLockData.lockCondition requirements of a locked town menu
 * and unlocks it. While the panel is active it listens to DataMgr.UICheckButton to refresh the
 * buttons and the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_Donate : BaseUI
{
    /// <summary>
    /// Icons assigned to the donation buttons in order; needs at least DONATE_MAX_NUM entries.
    /// </summary>
    public Sprite[] spriteArr;

    Text txt_totalDonate;
    Button[] btn_donateArr;

    void OnEnable()
    {
        // Added on enable and removed in OnDisable, so the handler runs only while visible and is
        // not added twice across show and hide cycles.
        DataMgr.UICheckButton += CheckButton;
        CheckButton();
        SetText();
    }

    void OnDisable()
    {
        DataMgr.UICheckButton -= CheckButton;
    }

    public override void Init()
    {
        btn_donateArr = new Button[DataMgr.Instance.town.dataDonate.DONATE_MAX_NUM];

        for (int i = 0; i < DataMgr.Instance.town.dataDonate.DONATE_MAX_NUM; i++)
        {
            // Child 0 is skipped; donation buttons are children 1 to DONATE_MAX_NUM, and their
            // order is the column index j of lockCondition.
            btn_donateArr[i] = transform.GetChild(i + 1).GetComponent<Button>();
            btn_donateArr[i].transform.FindChild("image_icon").GetComponent<Image>().sprite = spriteArr[i];
        }

        // Calls SetLock for every town menu, then CheckMenuLock unlocks one whose conditions the
        // current levels already meet.
        for (int i = 0; i < DataMgr.Instance.town.MENU_NUM; i++)
        {
            UIMgr.Instance.sceneTown.SetLock(i);
        }

        txt_totalDonate = transform.FindChild("txt_totalDonate").GetComponent<Text>();

        CheckMenuLock();
    }

    public override void SetText()
    {
        txt_totalDonate.text = "총 기부금액 : " + ConvertUnit.SetUnitForCash(GetTotalDonate());
    }

    public override void SetButton()
    {
        for (int i = 0; i < btn_donateArr.Length; i++)
        {
            // Copies i so each lambda keeps its own button index; the for-loop variable itself
            // would be shared by all handlers.
            int index = i;
            btn_donateArr[index].onClick.AddListener(() =>
            {
                btn_donateArr[index].GetComponent<Donate>().BuyDonate(index);
                CheckMenuLock();
            });
        }
    }

    double GetTotalDonate()
    {
        double total = 0;

        for (int i = 0; i < btn_donateArr.Length; i++)
        {
            total += btn_donateArr[i].GetComponent<Donate>().totalCost;
        }

        return total;
    }

    void CheckButton()
    {
        for (int i = 0; i < btn_donateArr.Length; i++)
        {
            btn_donateArr[i].GetComponent<Donate>().CheckBuyButton();
        }

        SetText();
    }

    /// <summary>
    /// For each locked menu i, every nonzero lockCondition[i, j] is a minimum level for donation j,
    /// and the first unmet one sets isLock and breaks. E.g. row [3, 0, 2] with levels [3, 5, 1]
    /// passes j = 0 and fails j = 2, so the menu stays locked. A menu with no nonzero condition
    /// stays locked, and the return means at most one menu unlocks per call.
    /// </summary>
    void CheckMenuLock()
    {
        bool isLock = true;

        for (int i = 0; i < DataMgr.Instance.town.MENU_NUM; i++)
        {
            if (DataMgr.Instance.town.isMenuLockArr[i])
            {
                for (int j = 0; j < btn_donateArr.Length; j++)
                {
                    if (MenuLockData.lockCondition[i, j] != 0)
                    {
                        if (btn_donateArr[j].GetComponent<Donate>().level >= MenuLockData.lockCondition[i, j])
                        {
                            isLock = false;
                        }
                        else
                        {
                            isLock = true;
                            break;
                        }
                    }
                }

                if (!isLock)
                {
                    UIMgr.Instance.sceneTown.UnLock(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Lists each donation with a positive requirement for the given menu as its name and required
    /// level, one per line; returns an empty string when the row has none.
    /// </summary>
    public string GetConditionMenuLock(int _menuIndex)
    {
        string text = string.Empty;
        for (int i = 0; i < btn_donateArr.Length; i++)
        {
            if (MenuLockData.lockCondition[_menuIndex, i] > 0)
            {
                text += DonateData.name[i] + " " + MenuLockData.lockCondition[_menuIndex, i] + "레벨\n";
            }
        }

        return text;
    }
}
