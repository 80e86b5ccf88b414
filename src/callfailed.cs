/*
 * Shows the level-failed screen and, at most once per component lifetime, a round of ads. Start
 * initialises the ad SDKs, preloads interstitials and hides both panels. Update polls the shared
 * static flag levelfail.levelfailed. When the flag is set, Update reveals the panels, shows ads if
 * none have run yet, and clears the flag so the work runs once per failure.
 */
using UnityEngine;
using admob;
using Heyzap;
using StartApp;
using UnityEngine.Advertisements;

public class callfailed : MonoBehaviour {

    public GameObject newlevelfailed ,back_panel ;
    /// <summary>
    /// Stays true until the first ad round, so later failures in the same scene show only the
    /// panels.
    /// </summary>
    public bool adbool1;
    // Use this for initialization
    void Start () {

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        Admob.Instance().loadInterstitial();
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch();
        adbool1 = true;
        
        back_panel.SetActive(false);
        newlevelfailed.SetActive(false);
       
    }
	
	// Update is called once per frame
	void Update () {
	
        if (levelfail.levelfailed == true)
        {

      
            back_panel.SetActive(true);
            newlevelfailed.SetActive(true);

            if (adbool1 == true)
            {
                Admob.Instance().showBannerRelative(new AdSize(300, 200), AdPosition.MIDDLE_RIGHT, 0, "playmodenew");
                // Heyzap is tried first, then Unity Ads; StartApp is the fallback and is called
                // without a readiness check.
                if (HZInterstitialAd.isAvailable())
                {
                    HZInterstitialAd.show();
                    HZInterstitialAd.fetch();
                    adbool1 = false;
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    adbool1 = false;
                }
                else
                {
                    StartAppWrapper.showAd();
                    adbool1 = false;
                }
               
            }
            levelfail.levelfailed = false;
        }
	}
}
