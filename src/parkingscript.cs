/*
 * Detects when the player parks and rewards it. Entering the trigger schedules waito after 3
 * seconds, and waito sets the static level_completed. The next Update then shows the complete
 * panel, stops the car, shows a banner and at most one interstitial, adds 70 coins and unlocks the
 * next level if needed. level_completed is cleared at the end of that Update, so the reward runs
 * once per completion.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class parkingscript : MonoBehaviour
{
    public Transform player;
    public static bool park = false;
    public static bool level_completed;
    public GameObject car;
    public GameObject completepanel;
    public bool parkednow;
    public bool mybool;
    public static bool adbool1;
    void Start()
    {
        // Static fields outlive scene loads, so Start resets them for each new attempt.
        adbool1 = true;
        mybool = true;
        parkednow = true;
        RG_RotateAround.is_rotate = false;
        level_completed = false;
        car = GameObject.FindWithTag("Player");
        player = car.transform;
       
        player.GetComponent<Rigidbody>().isKinematic = false;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID_PARKING");
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID_PARKING");
        admob.Admob.Instance().loadInterstitial();
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();

        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.fetch();

    }
    void Update()
    {
        car = GameObject.FindWithTag("Player");
        player = car.transform;

        if (level_completed)
        {
            completepanel.SetActive(true);
            // Raising the timer keeps TimerScriptForRide from reaching zero and failing the level
            // while the complete panel is shown.
            TimerScriptForRide.timer1 = 500f;
            Time.timeScale = 0.000001f;
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 500;
            player.GetComponent<Rigidbody>().isKinematic = true;

            admob.Admob.Instance().showBannerRelative(new admob.AdSize(300, 150),
                       admob.AdPosition.MIDDLE_RIGHT, 0, "playmodenew");

            if (adbool1 == true)
            {

                // Heyzap is tried first, then Unity Ads, then StartApp; adbool1 limits this to one
                // ad per scene load.
                if (Heyzap.HZInterstitialAd.isAvailable())
                {
                    Heyzap.HZInterstitialAd.show();
                    Heyzap.HZInterstitialAd.fetch();
                    adbool1 = false;
                }
                else if (Advertisement.IsReady())
                {

                    Advertisement.Show();
                    adbool1 = false;



                }


                else if (adbool1 == true)
                {
                    StartApp.StartAppWrapper.showAd();
                    StartApp.StartAppWrapper.loadAd();
                    adbool1 = false;
                }
                else
                {

                }


         

            }


            PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + 70);          
            print("valrito_ok");
            Time.timeScale = 1;
            // The next level unlocks only when the played level is the highest unlocked: with
            // Levels at 3, finishing level 3 sets it to 4, while replaying level 2 leaves it at 3.
            if (PlayerPrefs.GetInt("level_no") >= PlayerPrefs.GetInt("Levels"))
            {
                PlayerPrefs.SetInt("Levels", PlayerPrefs.GetInt("Levels") + 1);
                level_completed = false;
            }
            Invoke("clapoff",6f);
            level_completed = false;
        }

    }






    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" && parkednow)
        {
            Debug.Log("jsaldkjsalkdjsalkdjsad");
            // The 3 second wait gives the car time to settle in the spot before completion;
            // leaving the trigger does not cancel it, and entering again does not repeat it.
            parkednow = false;
            Invoke("waito", 3f);
           
        }
    }

    /// <summary>
    /// Applies the same unlock rule but adds 40 to "TotalAmount", a separate key from the
    /// "TotalCoins" that Update credits.
    /// </summary>
    public void Completed()
    {
        if (PlayerPrefs.GetInt("level_no") >= PlayerPrefs.GetInt("Levels"))
        {
            PlayerPrefs.SetInt("Levels", PlayerPrefs.GetInt("Levels") + 1);
        }

        PlayerPrefs.SetInt("TotalAmount", PlayerPrefs.GetInt("TotalAmount") + 40);

        if (PlayerPrefs.GetInt("ADSUNLOCK") == 1)
        {

        }
       
    }

    /// <summary>
    /// Runs through Invoke; Update picks up the flag on its next frame.
    /// </summary>
    void waito()
    {
        level_completed = true;
    }

}
