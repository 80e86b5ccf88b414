/*
 * Runs one gameplay scene: it spawns the chosen car, picks the level's objects and time limit, and
 * drives the loading screen, pause, settings and continue flows, showing ads around them. Awake
 * reads "level_no" and "carseleted" and instantiates the car, so Start can find it by the "Player"
 * tag and hand it to RCC_Camera. Static fields (guirestart, continue_checkpoint, last_check_point,
 * OnModeSelection) outlive scene loads and carry state between this script, the menu and other
 * scripts. Update counts loadtime down, refreshes the coin label and, when continue_checkpoint is
 * set, moves the car to the last checkpoint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class guimanager : MonoBehaviour
{
    public GameObject pausemenu, gameview, settingspanel;
    public GameObject[] levelarray;
    public GameObject[] carpositon;
    public static bool OnModeSelection;
    public Text coins;
    public GameObject[] cars;
    public GameObject currentcar1;
    public GameObject Carpos;
    public static bool continue_checkpoint;
    int currentcar;
    public GameObject failed_panel;
    public static Transform last_check_point;
    public int level_no;
    public GameObject back_panel;
    public GameObject loading;
    public float loadtime;
    public bool adbool1;

    public static bool guirestart;
    public bool adBool;
    public static bool startappads;
    GameObject Car;


    void Start()
    {
        adBool = true;
        // Time scale is global and survives scene loads, so it is reset here in case the previous
        // scene left it slowed.
        Time.timeScale = 1;


        // After a restart, the loading screen stays up for 5 seconds instead of 2, which gives the
        // interstitial more time to show. The menu clears guirestart, so a level started from it
        // gets 2.
        if (guirestart == true)
        {
            loadtime = 5f;
        }
        else
        {
            loadtime = 2f;

        }

        Car = GameObject.FindGameObjectWithTag("Player");

       FindObjectOfType<RCC_Camera>().playerCar = Car.transform;

        

        // Each level from 1 to 20 sets its start time in seconds; level 2 gets 240, shown as 4:
        // 00. Any other value leaves timer1 at whatever the previous scene left, since it is
        // static.
        if (PlayerPrefs.GetInt("level_no") == 1)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 100;
        }

        else if (PlayerPrefs.GetInt("level_no") == 2)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 240;
        }

        else if (PlayerPrefs.GetInt("level_no") == 3)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 150;
        }


        else if (PlayerPrefs.GetInt("level_no") == 4)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 105;
        }

        else if (PlayerPrefs.GetInt("level_no") == 5)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 270;
        }

        else if (PlayerPrefs.GetInt("level_no") == 6)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 270;
        }

        else if (PlayerPrefs.GetInt("level_no") == 7)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 270;
        }

        else if (PlayerPrefs.GetInt("level_no") == 8)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 360;
        }

        else if (PlayerPrefs.GetInt("level_no") == 9)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 420;
        }
        else if (PlayerPrefs.GetInt("level_no") == 10)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 600;
        }
        else if (PlayerPrefs.GetInt("level_no") == 11)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 210;
        }
        else if (PlayerPrefs.GetInt("level_no") == 12)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 120;
        }
        else if (PlayerPrefs.GetInt("level_no") == 13)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 150;
        }
        else if (PlayerPrefs.GetInt("level_no") == 14)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 210;
        }
        else if (PlayerPrefs.GetInt("level_no") == 15)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 240;
        }
        else if (PlayerPrefs.GetInt("level_no") == 16)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 260;
        }

        else if (PlayerPrefs.GetInt("level_no") == 17)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 210;
        }
        else if (PlayerPrefs.GetInt("level_no") == 18)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 300;
        }
        else if (PlayerPrefs.GetInt("level_no") == 19)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 360;
        }
        else if (PlayerPrefs.GetInt("level_no") == 20)
        {
            TimerScriptForRide.second = 0;
            TimerScriptForRide.timer1 = 360;
        }
        else
        { }
        startappads = false;
        adBool = true;

        // Each ad SDK is started and an interstitial is preloaded here. adBool lets Update show
        // one interstitial during loading, and adbool1 lets OnPause show one full-screen ad per
        // scene load.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID_GAMEPLAY");
        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID_GAMEPLAY");
        admob.Admob.Instance().loadInterstitial();
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.fetch();

        adbool1 = true;
        // This banner, tagged "loadinggui", covers the loading screen; Update removes it once
        // loadtime runs out.
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle,admob.AdPosition.TOP_CENTER,0, "loadinggui");

        print(PlayerPrefs.GetInt("carseleted"));
        settingspanel.SetActive(false);
        back_panel.SetActive(false);
        print(level_no);
        // All level roots and spawn points are hidden and only the one at level_no is shown, so
        // both arrays must be ordered by level, with index 0 for level 1.
        foreach (GameObject g in levelarray)
        {
            g.SetActive(false);
        }
        levelarray[level_no].SetActive(true);


        foreach (GameObject g in carpositon)
        {
            g.SetActive(false);
        }
        carpositon[level_no].SetActive(true);
        Carpos = carpositon[level_no];
        // The checkpoint starts at the spawn point, so a continue before any checkpoint is reached
        // puts the car back at the start.
        last_check_point = Carpos.transform;
    }

    /// <summary>
    /// Awake runs before any Start, so the car exists when Start and the other scripts search for
    /// the "Player" tag; level 1 maps to index 0 of carpositon.
    /// </summary>
    void Awake()
    {
        level_no = PlayerPrefs.GetInt("level_no") - 1;
        currentcar = PlayerPrefs.GetInt("carseleted");

        Instantiate(cars[currentcar], carpositon[level_no].transform.position, carpositon[level_no].transform.rotation);
    }





    void Update()
    {

        // loadtime counts down in scaled time, so a slowed timeScale stretches the loading screen.
        loadtime -= Time.deltaTime;

        if (loadtime>0f)
        {
            if (adBool==true)
            {
                 loading.SetActive(true);

                // The interstitial is shown once, on the first frame it is ready while loading is
                // up; if it never becomes ready, none is shown.
                if (admob.Admob.Instance().isInterstitialReady())
                    {
                        admob.Admob.Instance().showInterstitial();
                        adBool = false;
                    }             

            }
            
        }

        else if (loadtime <= 0f)
        {
            // Once loadtime is spent, this runs every frame, hiding the loading screen and
            // removing its banner.
            loading.SetActive(false);
            admob.Admob.Instance().removeBanner("loadinggui");
        }

       
        coins.text = PlayerPrefs.GetInt("TotalCoins").ToString();

        levelarray[level_no].SetActive(true);
        level_no = PlayerPrefs.GetInt("level_no") - 1;

        currentcar1 = GameObject.FindWithTag("Player");

        // The car is frozen before it is moved, so physics cannot push it off the checkpoint.
        // Clearing the flag stops the move from repeating every frame, and contnue_Car releases
        // the car a second later.
        if (continue_checkpoint == true)
        {
            currentcar1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            currentcar1.transform.position = last_check_point.position;
            currentcar1.transform.rotation = last_check_point.rotation;

            continue_checkpoint = false;
            Invoke("contnue_Car", 1f);
        }
        
    }

    public void OnPause()
    {
        // The countdown stops because the timer component on this object is disabled, and the car
        // stops because it is made kinematic; timeScale is left as it is.
        GetComponent<TimerScriptForRide>().enabled = false;
       Car.GetComponent<Rigidbody>().isKinematic = true;

        // When a continue is pending, the failure panel is hidden while the pause menu is open.
        if (continue_checkpoint ==true)
        {
            failed_panel.SetActive(false);
        }



        admob.Admob.Instance().showBannerRelative(new admob.AdSize(300, 200),
                   admob.AdPosition.MIDDLE_RIGHT, 0, "playmodenew");

        // At most one full-screen ad is shown per scene load: Unity Ads if ready, otherwise a
        // Heyzap interstitial (which is then fetched again), otherwise StartApp. Later pauses show
        // only the banner.
        if (adbool1 == true)
        {

            if (Advertisement.IsReady())
            {

                Advertisement.Show();
                adbool1 = false;



            }
            else if (Heyzap.HZInterstitialAd.isAvailable())
            {
                Heyzap.HZInterstitialAd.show();
                Heyzap.HZInterstitialAd.fetch();
                adbool1 = false;
            }
            else
            {
                StartApp.StartAppWrapper.showAd();
                adbool1 = false;
                
            }

            

        }

      

        back_panel.SetActive(true);


        gameview.SetActive(false);
        pausemenu.SetActive(true);
    }

    public void OnResume()
    {

        // Undoes OnPause step by step and removes the pause banner.
        Time.timeScale = 1;
        GetComponent<TimerScriptForRide>().enabled = true;
        Car.GetComponent<Rigidbody>().isKinematic = false;
        back_panel.SetActive(false);
        gameview.SetActive(true);
        pausemenu.SetActive(false);

        admob.Admob.Instance().removeBanner("playmodenew");
    }

    public void camhood()
    {
        FindObjectOfType<RCC_Camera>().ChangeCamera();
               
    }

    public void OnHome()
    {

        Time.timeScale = 1;
        admob.Admob.Instance().removeBanner("playmodenew");

        loadtime = 4f;

        loading.SetActive(true);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "mainmenu");
        // guirestart and startappads are static, so they survive the load of "Main 1" for the menu
        // to read.
        guirestart = true;
        back_panel.SetActive(false);
        startappads = true;
        Application.LoadLevel("Main 1");
    }
    public void OnRestart()
    {
        // Reloads the current scene; Awake and Start then run again and rebuild the car, timer and
        // spawn point from PlayerPrefs.
        loadtime = 4f;
        loading.SetActive(true);
        if(admob.Admob.Instance().isInterstitialReady() == true)
        {
            admob.Admob.Instance().showInterstitial();
        }
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "loadinggui");
        guirestart = true;
        admob.Admob.Instance().removeBanner("playmodenew");
        back_panel.SetActive(false);
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Onsettings()
    {
        pausemenu.SetActive(false);
        settingspanel.SetActive(true);
        // A near-zero timeScale almost halts physics and the countdown while the panel is open;
        // OnclickHide restores it to 1.
        Time.timeScale = 0.001f;
        admob.Admob.Instance().removeBanner("playmodenew");
       
    }
    public void OnNextlevel()
    {
        admob.Admob.Instance().removeBanner("playmodenew");
        // OnModeSelection is static and survives the scene load, so the menu scene can read it.
        OnModeSelection = true;
        loadtime = 4f;

        loading.SetActive(true);
        loading.SetActive(true);
        admob.Admob.Instance().showBannerRelative(admob.AdSize.MediumRectangle, admob.AdPosition.TOP_CENTER, 0, "mainmenu");
        guirestart = true;
        startappads = true;
        Application.LoadLevel("main 1");
    }

    public void OnclickHide()
    {
        // Closes settings and returns to play, undoing the kinematic car, the slowed time and the
        // disabled timer.
        Car.GetComponent<Rigidbody>().isKinematic = false;
        Time.timeScale = 1;
        GetComponent<TimerScriptForRide>().enabled = true;
        back_panel.SetActive(false);
        settingspanel.SetActive(false);
        gameview.SetActive(true);
    }

    /// <summary>
    /// The continue itself waits for the video's reward (Ads_videos); Update then performs the
    /// move to the checkpoint and schedules the release.
    /// </summary>
    public void watchvideo_to_continue()
    {
        admob.Admob.Instance().removeBanner("playmodenew");
        Time.timeScale = 1;

    }

    /// <summary>
    /// Called by Invoke one second after the checkpoint move; lifting FreezeAll and kinematic lets
    /// the car drive again.
    /// </summary>
    void contnue_Car()
    {
        admob.Admob.Instance().removeBanner("playmodenew");
        currentcar1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        currentcar1.GetComponent<Rigidbody>().isKinematic = false;
    }
}
