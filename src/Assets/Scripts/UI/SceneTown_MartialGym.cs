/*
 * Runs a martial arts gym visit driven by an integer state. State 0 shows the first page and two
 * pose buttons. Pressing a button stores its index, shows the second page, plays that pose
 * animation and counts attendance up to 10. At 10 a get-item button appears; pressing it forces
 * state 3, which awards a random gym item and resets the count to 0. OnEnable returns state and
 * the chosen pose to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTown_MartialGym : BaseUI
{
    /// <summary>
    /// Entry i is the pose played when btn_i is pressed, so the array needs at least as many
    /// entries as btn_Arr.
    /// </summary>
    public Animator[] animArr;
    Button[] btn_Arr;
    Button btn_goNextPage;  // 다음페이지(옆)
    Button btn_getItem; // 아이템 획득버튼
    Image image_bg;
    Transform martialGymParent;
    Text txt_attendNum;
    Text txt_remainNum;

    private Page page;
    private int state;
    private int pressButtonIndex;
    private int randomNum;

    void OnEnable()
    {
        // Every enable restarts the visit at state 0.
        state = 0;
        pressButtonIndex = 0;
        SetActiveButton( false );
        SetActiveResult( false );
        btn_goNextPage.gameObject.SetActive( false );
    }

    public override void Init()
    {
        martialGymParent = transform.FindChild("martialGymParent");

        // There are exactly two pose buttons, looked up by the names btn_0 and btn_1.
        btn_Arr = new Button[2];
        for (int i = 0; i < btn_Arr.Length; i++)
        {
            btn_Arr[i] = transform.FindChild("btn_"+i).GetComponent<Button>();
        }
        btn_goNextPage  = transform.FindChild("btn_goNextPage").GetComponent<Button>();
        btn_getItem = transform.FindChild("btn_getItem").GetComponent<Button>();
        image_bg     = martialGymParent.FindChild("image_bg").GetComponent<Image>();
        txt_attendNum = martialGymParent.FindChild("txt_attendNum").GetComponent<Text>();
        txt_remainNum = martialGymParent.FindChild("txt_remainNum").GetComponent<Text>();

        pressButtonIndex = 0;
        state = 0;
        btn_goNextPage.gameObject.SetActive( false );
        btn_getItem.gameObject.SetActive( false );
        SetActiveButton( false );
        SetActiveResult( false );
    }

    void SetActiveAnim(int _index)
    {
        for (int i = 0; i < animArr.Length; i++)
        {
            animArr[i].gameObject.SetActive( false );
        }
        // Every animator is turned off first so only the chosen pose shows. _index must be below
        // animArr.Length.
        animArr[_index].gameObject.SetActive( true );
    }

    void SetActiveButton(bool _check)
    {
        // Nothing happens when Init has not yet created the array.
        if (btn_Arr != null)
        {
            for (int i = 0; i < btn_Arr.Length; i++)
            {
                btn_Arr[i].gameObject.SetActive( _check );
            }
        }
    }

    void SetActiveResult(bool _check)
    {
        // This is skipped until Init has assigned martialGymParent, which the child lookups below
        // need.
        if (martialGymParent != null)
        {
            image_bg.gameObject.SetActive( _check );
            martialGymParent.gameObject.SetActive( _check );
            txt_attendNum.gameObject.SetActive( _check );
            txt_remainNum.gameObject.SetActive( _check );
        }
    }

    public override void SetText()
    {
        txt_attendNum.text = "태권도장 출석 " + DataMgr.Instance.town.martialGymAttendNum + "회";
        // Below 10 the remaining count is 10 minus attendance; for example, 7 shows 3. At 10 the
        // line is left empty.
        if (DataMgr.Instance.town.martialGymAttendNum < 10)
            txt_remainNum.text = "("+ (10 - DataMgr.Instance.town.martialGymAttendNum)+"번만 더!)";
        else
            txt_remainNum.text = string.Empty;
    }

    public void ShowMenu()
    {
        btn_goNextPage.gameObject.SetActive( false );
        btn_getItem.gameObject.SetActive( false );
        SetCartoon();
    }

    public override void SetButton()
    {
        btn_Arr[0].onClick.AddListener(() => { pressButtonIndex = 0; SetCartoon(); });
        btn_Arr[1].onClick.AddListener(() => { pressButtonIndex = 1; SetCartoon(); });
        btn_goNextPage.onClick.AddListener(() => { SetCartoon(); });
        // This button jumps straight to state 3 rather than following the 0 to 1 order.
        btn_getItem.onClick.AddListener( () => { state = 3; SetCartoon(); } );        
    }

    public void SetCartoon()
    {
        switch (state)
        {
            case 0:
                page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.martialgym].pageList[0];
                SetActiveButton( true );
                // State 0 hands off to state 1, where each pose button press is handled.
                state = 1;
                CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                break;

            case 1:
                page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.martialgym].pageList[1];
                SetActiveButton( false );
                ShowPose();
                CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                break;

            case 3:
                GetNewItem();
                btn_getItem.gameObject.SetActive( false );
                page = CartoonMgr.Instance.cartoonDataFileArr[(int)eCARTOONDATAFILE.town].cartoonList[(int)eCARTOONTOWN.martialgym].pageList[2];
                // The count goes back to 0 after the item is given, so the next 10 visits earn
                // another one.
                DataMgr.Instance.town.martialGymAttendNum = 0;
                SetActiveResult(true);
                CartoonMgr.Instance.townCartoon.SetCartoonToTown(page);
                break;
        }
    }

    // Util
    public void ShowPose()
    {
        SetActiveResult(true);
        SetActiveAnim(pressButtonIndex);
        // The count is capped at 10, so this method never raises it past 10.
        if (DataMgr.Instance.town.martialGymAttendNum < 10)
            DataMgr.Instance.town.martialGymAttendNum += 1;

        SetText();

        // This check runs after the increment, so the button appears on the visit that reaches 10,
        // and again while the count stays at 10.
        if( DataMgr.Instance.town.martialGymAttendNum == 10 )
        {
            btn_getItem.gameObject.SetActive( true );
        }
    }

    /// <summary>
    /// 확률로..
    /// </summary>
    private void GetNewItem()
    {
        // The item index falls in MATIALGYM_INDEX to MATIALGYM_INDEX+MATIALGYM_MAX-1, because the
        // upper bound of Random.Range is excluded.
        randomNum = BeggarItemData.MATIALGYM_INDEX + Random.Range( 0, BeggarItemData.MATIALGYM_MAX );
        BeggarItem beggarItem = DataMgr.Instance.town.dataHouse.beggarItemArr[randomNum];
        UIMgr.Instance.popup.ShowDefaultPopup( beggarItem.image_icon.sprite, "<color=orange><size=50>" + beggarItem.beggarItemName + "</size></color>\n능력치를 1포인트 올릴 수 있는\n아이템을 획득했습니다.\n(사장거지집에서 확인가능)" );
        beggarItem.AddCount( 1 );
        btn_getItem.gameObject.SetActive( false );
    }
    
}
