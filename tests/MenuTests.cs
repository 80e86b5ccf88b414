/*
 * Drives the main menu scene with typed commands from the shared Play base, which boots a fresh
 * game for each test. Each test waits out the startup cover, clicks menu handlers by name, and
 * checks which objects exist, the scene name, the quit flag and the printed banner, ad and URL
 * messages.
 */
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuStartFillsTheBarShowsOneInterstitialThenTheMainPanel()
    {
        Type("wait 1");
        // One second in, the bar must be about a quarter to a third full. At 4.9 seconds the cover
        // still hides the menu, and by 5.1 seconds the bar is full and the menu is up.
        Assert.InRange(GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount, 0.25f, 0.35f);
        Type("wait 3.9");
        Assert.True(Shown("Loading"));
        Assert.False(Shown("MainMenuPanel"));
        Type("wait 0.2");
        Assert.False(Shown("Loading"));
        Assert.True(Shown("MainMenuPanel"));
        Assert.Equal(1f, GameObject.Find("LoadingBar").GetComponent<Image>().fillAmount);
        // Printed holds everything since boot, so exactly one interstitial may appear across the
        // whole startup.
        Assert.Equal(1, Ads(Printed));
    }

    [Fact]
    public void IntroHoldsItsObjectForSixSeconds()
    {
        // The intro object is absent at 5.9 seconds and present at 6.1.
        Type("wait 5.9");
        Assert.False(Shown("IntroMenu"));
        Type("wait 0.2");
        Assert.True(Shown("IntroMenu"));
    }

    [Fact]
    public void PlayLoadsTheChosenCarAtTheChosenLevel()
    {
        Type("wait 5", "click mainmenu OnPlay", "wait 0.1");
        Assert.True(Shown("CarSelectionPanel"));
        Assert.False(Shown("MainMenuPanel"));
        Type("click mainmenu OnSelectCar 1");
        Assert.False(Shown("CarSelectionPanel"));
        Assert.True(Shown("LevelSelectionPanel"));
        Type("click mainmenu OnSelectLevel 3", "wait 0.1");
        Assert.Equal("gameplay", Engine.SceneName);
        // Car index 1 spawns the object named Car2, while level 3 uses CarPosition3, so car
        // indices sit one below the object number and level numbers match theirs.
        Assert.Equal(GameObject.Find("CarPosition3").transform.position, GameObject.Find("Car2(Clone)").transform.position);
        Assert.Equal("  2: 30", GameObject.Find("TimerText").GetComponent<Text>().text);
    }

    [Fact]
    public void SettingsOpenWithoutTheBannerAndCloseWithIt()
    {
        Type("wait 5");
        Assert.Contains("Banner removed: mainmenu", Type("click mainmenu OnSettings"));
        Assert.True(Shown("SettingsPanel"));
        Assert.Contains("Banner shown: mainmenu", Type("click mainmenu OnclickHide"));
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void LinksOpenTheStore()
    {
        // There is no wait here, so the links are clicked while the startup cover is still up, and
        // only the OpenURL prefix is checked.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Type("click mainmenu OnMoregame"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details", Type("click mainmenu OnRateus"));
    }

    [Fact]
    public void ExitDialogStaysOrQuits()
    {
        Type("wait 5", "click mainmenu OnExite");
        Assert.True(Shown("ExitPanel"));
        Type("click mainmenu OnQuiteFalse");
        Assert.False(Shown("ExitPanel"));
        Assert.False(Engine.Quit);
        Type("click mainmenu OnExite", "click mainmenu OnQuitTrue");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void PrivacyDeclineKeepsTheButtonAcceptHidesIt()
    {
        Type("wait 5", "click mainmenu OnPrivacypolicy");
        Assert.True(Shown("PrivacyPolicyPanel"));
        Type("click mainmenu OnprivacyFalse", "wait 0.1");
        Assert.False(Shown("PrivacyPolicyPanel"));
        Assert.True(Shown("PrivacyButton"));
        Type("click mainmenu OnPrivacypolicy", "click mainmenu OnprivacyTrue", "wait 0.1");
        Assert.False(Shown("PrivacyPolicyPanel"));
        Assert.False(Shown("PrivacyButton"));
        Level(1);
        // Acceptance survives a return to the menu scene, and the extra 5.1 seconds clears the
        // loading cover again.
        Type("click guimanager OnHome", "wait 5.1");
        Assert.True(Shown("MainMenuPanel"));
        Assert.False(Shown("PrivacyButton"));
    }
}
