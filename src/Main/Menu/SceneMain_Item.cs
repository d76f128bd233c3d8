/*
 * Runs the mana shop panel. Init fills the mana-item and paid-item buttons by child order from the
 * static ManaItemData and IAPItemData tables, and SetButton wires them to handlers. The two boost
 * items spend mana and start a 10-second coroutine on UIMgr. That coroutine sets shared flags on
 * UIMgr.Instance.sceneMain and changes the background music, then puts both back. One-time rewards
 * are tracked by flags in DataMgr's item data, and ad results arrive through Ads events that are
 * subscribed only while the panel is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneMain_Item : BaseUI
{
    public Text txt_mana;
    public GameObject[] btn_manaItemArr;
    public GameObject btn_rateThisApp;
    public GameObject[] btn_IAPItemArr;
    public Button btn_showAds;
    /// <summary>
    /// Set by InviteFriends and kept until GiveCashReward pays it when the popup is confirmed.
    /// </summary>
    double inviteReward;
    
    private void OnEnable()
    {
        // Because these are subscribed only while enabled, an ad that finishes while this panel is
        // hidden gets no popup or mana from this class.
        Ads.finishedAds += finishedAds;
        Ads.failedAds += failedAds;
    }

    private void OnDisable()
    {
        Ads.finishedAds -= finishedAds;
        Ads.failedAds -= failedAds;
    }

    public override void Init()
    {
        // manaItem버튼설정
        btn_manaItemArr = new GameObject[ManaItemData.length];
        // Array sizes come from the static tables, so the hierarchy must have at least that many
        // children under manaItems and IAPItems.
        btn_IAPItemArr = new GameObject[IAPItemData.length];

        for (int i = 0; i < ManaItemData.length; i++)
        {
            // Buttons are matched to table rows by child index, so the order of children under
            // manaItems must follow ManaItemData's row order.
            btn_manaItemArr[i] = transform.FindChild("manaItems").GetChild(i).gameObject;
            btn_manaItemArr[i].transform.FindChild("txt_name").GetComponent<Text>().text = ManaItemData.name[i];
            btn_manaItemArr[i].transform.FindChild("txt_disc").GetComponent<Text>().text = ManaItemData.disc[i];
            btn_manaItemArr[i].transform.FindChild("image_buy").GetComponentInChildren<Text>().text = ManaItemData.costText[i];
        }

        for (int i = 0; i < IAPItemData.length; i++)
        {
            btn_IAPItemArr[i] = transform.FindChild("IAPItems").GetChild(i).gameObject;
            btn_IAPItemArr[i].transform.FindChild("txt_name").GetComponent<Text>().text = IAPItemData.name[i];
            btn_IAPItemArr[i].transform.FindChild("txt_disc").GetComponent<Text>().text = IAPItemData.disc[i];
            btn_IAPItemArr[i].transform.FindChild("image_buy").GetComponentInChildren<Text>().text = IAPItemData.costText[i];
        }

        // getManaButton
        btn_rateThisApp = transform.FindChild("manaItems").FindChild("rateThisApp").gameObject;
        btn_showAds = transform.FindChild("btn_showAds").GetComponent<Button>();

        // Restores the claimed overlay on one-time items from the saved flags.
        CheckItemState();
    }

    public override void SetText()
    {
        // Shows the mana count as plain text, with no unit conversion.
        txt_mana.text = string.Empty + DataMgr.Instance.mana;
    }

    public override void SetButton()
    {
        btn_showAds.onClick.AddListener(() => ShowAdsForMana());

        // 앱 평점
        btn_rateThisApp.GetComponentInChildren<Button>().onClick.AddListener(() => Application.OpenURL(Config.RATE_URL));

        // 마나 구입
        btn_manaItemArr[(int)eMANA_ITEM.boostCashPerTab].GetComponentInChildren<Button>().onClick.AddListener(() => BuyItemBoostCashPerTab());
        btn_manaItemArr[(int)eMANA_ITEM.boostCashPerSeconds].GetComponentInChildren<Button>().onClick.AddListener(() => BuyItemBoostCashPerSeconds());
        btn_manaItemArr[(int)eMANA_ITEM.inviteFriends].GetComponentInChildren<Button>().onClick.AddListener(() => InviteFriends());
        btn_manaItemArr[(int)eMANA_ITEM.goFacebook].GetComponentInChildren<Button>().onClick.AddListener(() => GoFacebook());
        
        // 유료화 아이템 구입
        for (int i = 0; i < btn_IAPItemArr.Length; i++)
        {
            var tmp = i;
            btn_IAPItemArr[tmp].GetComponentInChildren<Button>().onClick.AddListener(() => GetRewardIAP(tmp));
        }
    }

    private void CheckItemState()
    {
        if (DataMgr.Instance.main.dataItem.isGoFacebook)
            btn_manaItemArr[(int)eMANA_ITEM.goFacebook].transform.FindChild("buyAfter").gameObject.SetActive(true);
        
        if (DataMgr.Instance.main.dataItem.isInviteFriends)
            btn_manaItemArr[(int)eMANA_ITEM.inviteFriends].transform.FindChild("buyAfter").gameObject.SetActive(true);

    }

    public void BuyItemBoostCashPerTab()
    {
        // Both boosts are refused while a skill is active and then need enough mana. The mana is
        // taken only inside the coroutine, after its own already-running check.
        if (!(UIMgr.Instance.sceneMain.onSkill))
        {
            if (DataMgr.Instance.mana >= ManaItemData.cost[(int)eMANA_ITEM.boostCashPerTab])
            {
                // The coroutine runs on UIMgr, so the 10-second timer does not depend on this
                // panel staying active; Unity stops coroutines when their host object is
                // deactivated.
                UIMgr.Instance.StartCoroutine(BoostCashPerTab());
            }
            else
            {
                // If the player lacks the item's cost in mana, a popup is shown and nothing is
                // spent.
                UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나가 부족합니다.");
            }
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "스킬이 사용중입니다");
        }
    }

    public void BuyItemBoostCashPerSeconds()
    {
        if (!(UIMgr.Instance.sceneMain.onSkill))
        {
            if (DataMgr.Instance.mana >= ManaItemData.cost[(int)eMANA_ITEM.boostCashPerSeconds])
            {
                UIMgr.Instance.StartCoroutine(BoostCashPerSeconds());
            }
            else
            {
                UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나가 부족합니다.");
            }
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "스킬이 사용중입니다");
        }
    }

    public System.Collections.IEnumerator BoostCashPerTab()
    {
        // If this boost is already running, nothing is charged and a popup says so.
        if (!UIMgr.Instance.sceneMain.onBoostCashPerTab)
        {
            UIMgr.Instance.sceneMain.transform.FindChild("gameScreenParent").FindChild("beggar").GetComponent<Beggar>().StartBoostCashPerTab();
            // Mana is subtracted only after the beggar's boost has started.
            DataMgr.Instance.SubtractMana(ManaItemData.cost[(int)eMANA_ITEM.boostCashPerTab]);
            ActiveBoostBuff(eITEM_BUFF.boostCashPerTab, true);

            SoundMgr.Instance.PlayBg(eBG_SOUND.item);

            // The boost lasts 10 seconds of scaled game time.
            yield return new WaitForSeconds(10.0f);
            // 10초 지연 끝나면 원상복귀
            ActiveBoostBuff(eITEM_BUFF.boostCashPerTab, false);
            // The music returns to the fever or main track only when onItem is false after the
            // clear above; otherwise the item track keeps playing.
            if (!UIMgr.Instance.sceneMain.onItem)
                if (UIMgr.Instance.sceneMain.fever.isFever)
                    SoundMgr.Instance.PlayBg(eBG_SOUND.fever);
                else
                    SoundMgr.Instance.PlayBg(eBG_SOUND.main);
            // The beggar's boost ends last, after the flags and music are restored.
            UIMgr.Instance.sceneMain.transform.FindChild("gameScreenParent").FindChild("beggar").GetComponent<Beggar>().EndBoostCashPerTab();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "골드 뻥튀기 아이템이 \n이미 사용중입니다.");
        }
    }

    public System.Collections.IEnumerator BoostCashPerSeconds()
    {
        if (!UIMgr.Instance.sceneMain.onBoostCashPerSeconds)
        {
            // Works like BoostCashPerTab but drives the background's per-second boost and the
            // onBoostCashPerSeconds flag.
            UIMgr.Instance.sceneMain.transform.FindChild("gameScreenParent").FindChild("bg").GetComponent<SceneMain_Background>().StartBoostCashPerSecond();
            DataMgr.Instance.SubtractMana(ManaItemData.cost[(int)eMANA_ITEM.boostCashPerSeconds]);
            ActiveBoostBuff(eITEM_BUFF.boostCashPerSeconds, true);

            SoundMgr.Instance.PlayBg(eBG_SOUND.item);

            yield return new WaitForSeconds(10.0f);
            // 10초 지연 끝나면 원상복귀
            ActiveBoostBuff(eITEM_BUFF.boostCashPerSeconds, false);
            if (!UIMgr.Instance.sceneMain.onItem)
                if (UIMgr.Instance.sceneMain.fever.isFever)
                    SoundMgr.Instance.PlayBg(eBG_SOUND.fever);
                else
                    SoundMgr.Instance.PlayBg(eBG_SOUND.main);
            UIMgr.Instance.sceneMain.transform.FindChild("gameScreenParent").FindChild("bg").GetComponent<SceneMain_Background>().EndBoostCashPerSecond();
        }
        else
        {
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "골드 부스터 아이템이 \n이미 사용중입니다.");
        }
    }

    private void ActiveBoostBuff(eITEM_BUFF itemBuff, bool active)
    {
        // onItem is written only when at least one of the two boost flags is off at the time of
        // the call; if both are on, it is left unchanged.
        if (!UIMgr.Instance.sceneMain.onBoostCashPerTab || !UIMgr.Instance.sceneMain.onBoostCashPerSeconds)
        {
            UIMgr.Instance.sceneMain.onItem = active;
        }

        switch (itemBuff)
        {
            case eITEM_BUFF.boostCashPerTab:
                UIMgr.Instance.sceneMain.onBoostCashPerTab = active;
                if (!active)
                {
                    // The fever label reads X 12 while the tap boost is on and X 1.2 once it is
                    // cleared.
                    UIMgr.Instance.sceneMain.fever.txt_feverEffect.text = "X 1.2"; 
                }
                else
                {
                    UIMgr.Instance.sceneMain.fever.txt_feverEffect.text = "<size=50>X 12</size>";
                }
                break;
            case eITEM_BUFF.boostCashPerSeconds:
                UIMgr.Instance.sceneMain.onBoostCashPerSeconds = active;
                break;
        }

        // The buff is passed as the integer value of eITEM_BUFF, then the global and beggar-panel
        // texts are refreshed so boosted values show.
        UIMgr.Instance.sceneMain.SetBuffActive((int)itemBuff, active);
        UIMgr.Instance.SetText();
        UIMgr.Instance.sceneMain.menuArr[(int)eMENU.beggar].GetComponent<SceneMain_Beggar>().SetText();

    }

    public void InviteFriends()
    {
        if (!DataMgr.Instance.main.dataItem.isInviteFriends)
        {
            // The flag and overlay are set at once, so later taps skip this block.
            DataMgr.Instance.main.dataItem.isInviteFriends = true;
            btn_manaItemArr[(int)eMANA_ITEM.inviteFriends].transform.FindChild("buyAfter").gameObject.SetActive(true);

            // The reward is half the cash held at the time of the tap; for example, 1,000 cash
            // gives 500. It is paid only when the popup's yes is touched.
            inviteReward = (double) DataMgr.Instance.cash * 0.5;
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, ConvertUnit.SetUnitForCash(inviteReward) + "를 얻었습니다.");

            // GiveCashReward is subscribed to the popup's yes event so the cash arrives on
            // confirmation.
            Popup.OnTouchYes += GiveCashReward;
        }
    }

    void GiveCashReward()
    {
        // Unsubscribes before paying, so later popup confirmations do not pay again.
        Popup.OnTouchYes -= GiveCashReward;
        DataMgr.Instance.AddCash(inviteReward);
    }

    public void GoFacebook()
    {
        // The page opens on every tap; the flag, the 10 mana and the overlay come only on the
        // first.
        Application.OpenURL(Config.FACEBOOK_URL_KO);
        if (!DataMgr.Instance.main.dataItem.isGoFacebook)
        {
            DataMgr.Instance.main.dataItem.isGoFacebook = true;
            DataMgr.Instance.AddMana(10);
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "마나 10개를 얻었습니다.");
            btn_manaItemArr[(int)eMANA_ITEM.goFacebook].transform.FindChild("buyAfter").gameObject.SetActive(true);
        }
    }

    public void GetRewardIAP(int _index)
    {
        // Product ids start at 1: button index 0 buys mana1, index 1 buys mana2.
        AccountMgr.Instance.IAP.Purchase("mana" + (_index + 1));
    }

    public void ShowAdsForMana()
    {
        // An ad is offered only when no item boost and no skill is active.
        if (!UIMgr.Instance.sceneMain.onItem && !UIMgr.Instance.sceneMain.onSkill)
        {
            DataMgr.Instance.ads.ShowAd();
        }
    }
    

    /// <summary>
    /// Each finished ad grants one mana, after showing the popup.
    /// </summary>
    public void finishedAds()
    {
        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "<size=50>마나 1개획득</size>");
        DataMgr.Instance.AddMana(1);
    }

    public void failedAds()
    {
        // A failed ad only shows a popup; no mana changes.
        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "<size=50>광고보기를 실패했습니다.</size>");
    }
}
