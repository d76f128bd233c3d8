/*
 * Runs one in-app mana purchase. Purchase checks network reachability and stores the product ID,
 * and Connect opens the billing service behind a system popup. A successful connection then buys
 * the stored ID, and a successful purchase closes the popup and grants mana by product ID. Each
 * event handler unsubscribes itself on its first call, so every attempt subscribes fresh.
 */
using UnityEngine;

public class IAP
{
    /// <summary>
    /// Holds the product ID between Purchase and the connection callback, which buys it.
    /// </summary>
    string m_id;

    int rewardMana;

    public IAP(AccountMgr _accountMgr)
    {
        
    }


    public void Connect()
    {
        UM_InAppPurchaseManager.Client.OnServiceConnected += OnBillingConnectFinishedAction;
        UM_InAppPurchaseManager.Client.Connect();

        UIMgr.Instance.popup.ShowSystemPopup("결제중입니다.");
    }

    void OnBillingConnectFinishedAction(UM_BillingConnectionResult result)
    {
        UM_InAppPurchaseManager.Client.OnServiceConnected -= OnBillingConnectFinishedAction;

        if (result.isSuccess)
        {
            UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFinishedAction;
            UM_InAppPurchaseManager.Client.Purchase(m_id);
        }
        else
        {
            UIMgr.Instance.popup.CloseSystemPopup();
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "결제 로그인에 실패했습니다.");
           
        }
    }


    public void Purchase(string ID)
    {
   
        switch (Application.internetReachability)
        {
            // With no network nothing is subscribed and no system popup opens; only a notice is
            // shown.
            case NetworkReachability.NotReachable:
                UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "네트워크가 연결되어 있지 않습니다.");
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                m_id = ID;
                Connect();
                break;
        }
    }


    void OnPurchaseFinishedAction(UM_PurchaseResult result)
    {

        UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFinishedAction;

        if (result.isSuccess)
        {
            UIMgr.Instance.popup.CloseSystemPopup();
            // The reward is chosen from result.product.id, not from m_id.
            GiveReward(result.product.id);
        }
        else
        {
            UIMgr.Instance.popup.CloseSystemPopup();
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "결제에 실패했습니다.");
       
        }
    }

    void GiveReward(string ID)
    {
        // Example: mana3 adds 700 mana through DataMgr, and the popup shows that amount and the
        // new total.
        switch(ID)
        {
            case ProductList.mana1:
                rewardMana = 50;
                break;
            case ProductList.mana2:
                rewardMana = 120;
                break;
            case ProductList.mana3:
                rewardMana = 700;
                break;
            case ProductList.mana4:
                rewardMana = 1500;
                break;
        }

        DataMgr.Instance.AddMana(rewardMana);

        UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite,"마나 "+ rewardMana + "개를 얻었습니다. \n\n현재 마나 : "+ DataMgr.Instance.mana+"개");

       
    }
}
