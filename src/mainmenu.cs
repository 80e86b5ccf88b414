/*
 * Drives the main menu. A timed loading screen leads to the main panel, then to car choice and
 * level choice, which ends by loading the gameplay scene. Settings, exit and privacy dialogs hang
 * off the main panel. Each panel switch removes or reshows AdMob banners by tag, so a tag shown in
 * one handler is removed in another. Choices pass to the gameplay scene through the PlayerPrefs
 * keys "carseleted" and "level_no".
 */
using UnityEngine;
using StartApp;
using admob;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {

    public GameObject mainmenu_panel, carselection_panel,levelselection_panel, setting_panel,carselection_script,exitepanel,privacypolicypanel,privacybtn;

    public GameObject loading;
    /// <summary>
    /// Seconds left on the loading screen; Start sets it to 5 and Update subtracts frame time from
    /// it.
    /// </summary>
    public static float loadtime;
    public Image loading_fillbar;

    public bool adBool;

    public GameObject cars1;
    void Start () {

        guimanager.guirestart = false;
        adBool = true;
        Admob.Instance().initAdmob("YOUR_ADMOB_MENU_BANNER_ID",
            "YOUR_ADMOB_INTERSTITIAL_ID");
        Admob.Instance().loadInterstitial();

        StartAppWrapper.init();
        StartAppWrapper.loadAd();


        mainmenu_panel.SetActive(false);


        loading_fillbar.fillAmount = 0;
        loadtime = 5;
        // Restores normal game speed whatever value an earlier scene left in the static
        // Time.timeScale.
        Time.timeScale = 1;

        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "mainmenu");


        carselection_script.SetActive(false);
        carselection_panel.SetActive(false);
        levelselection_panel.SetActive(false);
        setting_panel.SetActive(false);

        
	}
	

	void Update () {

        // Once the policy is accepted, the saved flag hides the privacy button on every frame, in
        // later sessions too.
        if (PlayerPrefs.GetInt("privacybtn") == 1)
        {
            privacybtn.SetActive(false);
        }

        loadtime -= Time.deltaTime;
        // The bar grows by a fixed step per frame, not per second, so it fills after 200 frames (1
        // / 0.005) regardless of loadtime; Unity clamps fillAmount at 1.
        loading_fillbar.fillAmount = loading_fillbar.fillAmount + 0.005f;


        if (loadtime > 0)
        {
            
            loading.SetActive(true);
            
            // Within the five-second window the interstitial appears as soon as it is ready, and
            // adBool limits it to once per menu visit.
            if (adBool == true)
            {
                if (Admob.Instance().isInterstitialReady())
                {
                    Admob.Instance().showInterstitial();
                    adBool = false;
                }
            }
        }
        else if (loading.activeSelf)
        {

            // Checking activeSelf makes this switch run only on the first frame after the timer
            // ends, since loading is hidden afterwards.
            loading.SetActive(false);
            mainmenu_panel.SetActive(true);
            Debug.Log("klajsdlkasjd");
        }



    }


    public void OnPlay()
    {


        Admob.Instance().removeBanner("mainmenu");
     
        mainmenu_panel.SetActive(false);
        carselection_panel.SetActive(true);
        
        // This tag is removed again in OnSelectCar when a car is picked.
        Admob.Instance().showBannerRelative(new AdSize(300,50), AdPosition.TOP_CENTER, 0, "carselectiontop");  
        
        levelselection_panel.SetActive(false);
        carselection_script.SetActive(true);
        cars1.SetActive(true);
    }
    public void OnSelectCar(int car)
    {
        // Readers of this choice need the key "carseleted" exactly as spelled here.
        PlayerPrefs.SetInt("carseleted", car);
        Admob.Instance().removeBanner("carselectiontop");

        carselection_panel.SetActive(false);
        levelselection_panel.SetActive(true);
    }
    public void OnSelectLevel(int level)
    {
        PlayerPrefs.SetInt("level_no", level);
        // Loads by scene name, so a scene called gameplay must be in the build settings.
        Application.LoadLevel("gameplay");
    }
    public void OnSettings()
    {
        Admob.Instance().removeBanner("mainmenu");
       
        setting_panel.SetActive(true);
    }
    public void OnMoregame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=DormeFen%20Tech&hl=en");
    }
    public void OnRateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=");
    }
    public void OnclickHide()
    {
        
        // Closing settings brings back the main menu banner that OnSettings removed.
        setting_panel.SetActive(false);
        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "mainmenu");  
      

    }
    public void OnExite()
    {

        exitepanel.SetActive(true);
        Admob.Instance().removeBanner("mainmenu");
      


    }
    public void OnQuitTrue()
    {

        Application.Quit();
    }

    public void OnQuiteFalse()
    {

        exitepanel.SetActive(false);
        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "mainmenu");  

    }

    public void OnPrivacypolicy()
    {
        privacypolicypanel.SetActive(true);
        Admob.Instance().removeBanner("mainmenu");
    }

    public void OnprivacyTrue()
    {
        privacypolicypanel.SetActive(false);
        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "mainmenu");
        // Storing 1 makes Update hide the privacy button from now on; OnprivacyFalse closes the
        // panel without storing it.
        PlayerPrefs.SetInt("privacybtn", 1);

    }

    public void OnprivacyFalse()
    {
        privacypolicypanel.SetActive(false);
        Admob.Instance().showBannerRelative(AdSize.MediumRectangle, AdPosition.TOP_CENTER, 0, "mainmenu");
    }

}
