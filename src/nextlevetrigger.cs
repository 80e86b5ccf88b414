/*
 * Completes a level when an object tagged Player enters this trigger collider. It records the
 * unlock in PlayerPrefs and shows the level-complete panel. On the first entry only, it also shows
 * a banner and one interstitial. The ads depend on Start, which initialises every SDK and
 * prefetches the interstitials that the trigger tries in order.
 */
using UnityEngine;
using admob;
using Heyzap;
using StartApp;
using UnityEngine.Advertisements;
public class nextlevetrigger : MonoBehaviour {

    public GameObject levelcomplete1;
    public bool adbool1;

    // Use this for initialization
    void Start ()
    {
        adbool1 = true;
        Advertisement.Initialize("YOUR_UNITY_ADS_LEVEL_GAME_ID");
        Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID",  "YOUR_ADMOB_INTERSTITIAL_ID");
        Admob.Instance().loadInterstitial();

        StartAppWrapper.init();
        StartAppWrapper.loadAd();

        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
        HZInterstitialAd.fetch();
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Player")
        {

            // Stores 1 under "level2" whichever level this trigger sits in.
            PlayerPrefs.SetInt("level2", 1);

            levelcomplete1.SetActive(true);

            if (adbool1 == true)
            {
                Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.MIDDLE_RIGHT, 0, "playmodenew");
                // Tries Heyzap first, then Unity Ads, then StartApp without a readiness check;
                // every branch clears adbool1, so later entries skip ads.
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

        }



    }
}
