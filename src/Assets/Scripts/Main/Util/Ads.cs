using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    public delegate void FinishedAds();
    /// <summary>
    /// Initialized with an empty delegate so invoking the event with no subscribers does not throw.
    /// </summary>
    public static event FinishedAds finishedAds = delegate { };

    public delegate void FailedAds();
    public static event FailedAds failedAds = delegate { };

    ShowOptions options;

    public void Start()
    {
        if (Advertisement.isSupported)
        { // If runtime platform is supported...
            if (!Advertisement.isInitialized)
            { // ...and the Ads service is not already initialized...
                Advertisement.Initialize("UNITY_ADS_GAME_ID", false); // ...initialize.
            }
        }


        options = new ShowOptions();
        // Every Show outcome is routed to HandleShowResult through this callback.
        options.resultCallback = HandleShowResult;
    }

    public void ShowAd()
    {
        if (Advertisement.IsReady())
        { // Check if the Ads service is up and running
            // Show the Ad and pass in the options as defined above.
            Advertisement.Show(options);
        }
        else
        {
            // With no ad ready, nothing is shown and the player is told to retry later.
            UIMgr.Instance.popup.ShowDefaultPopup(UIMgr.Instance.sceneMain.manaSprite, "동영상 시청이 안될 경우 \n잠시 후에 시도해주세요. \n(동영상은 하루 24시간 기준으로\n 약 25~30 회 가능합니다.)");
        }
        
    }
    

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                finishedAds();
                break;
            // Skipping counts as failure; only a fully finished ad raises finishedAds.
            case ShowResult.Skipped:
                failedAds();
                break;
            case ShowResult.Failed:
                failedAds();
                break;
        }
    }

}
