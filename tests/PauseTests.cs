/*
 * Drives the gameplay scene, entered through the base Level helper, and checks pause, restart,
 * home, settings, camera and pickup effects. Pause is read from the Player rigidbody's kinematic
 * flag and the timer component's enabled flag, and time from Time.timeScale and the static timer1
 * field. These statics are why Play's assembly attribute stops the tests from running in parallel.
 */
using Stubs;
using UnityEngine;
using Xunit;

public class PauseTests : Play
{
    /// <summary>
    /// Both properties search the live scene on every read, so they reflect the state after the
    /// latest command.
    /// </summary>
    static bool Kinematic => GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic;
    static bool TimerRuns => Object.FindObjectOfType<TimerScriptForRide>().enabled;

    [Fact]
    public void PauseStopsTheTimerAndResumeGoesOn()
    {
        Level(1);
        var printed = Type("click guimanager OnPause");
        Assert.True(Kinematic);
        Assert.True(Shown("PauseMenu"));
        Assert.True(Shown("BackPanel"));
        Assert.False(Shown("GameView"));
        Assert.Contains("Banner shown: playmodenew", printed);
        Assert.Equal(1, Ads(printed));
        var timer = TimerScriptForRide.timer1;
        Type("wait 1");
        // A paused second must leave the static timer value unchanged.
        Assert.Equal(timer, TimerScriptForRide.timer1);
        Assert.Contains("Banner removed: playmodenew", Type("click guimanager OnResume"));
        Assert.False(Kinematic);
        Assert.True(TimerRuns);
        Assert.False(Shown("PauseMenu"));
        Assert.False(Shown("BackPanel"));
        Assert.True(Shown("GameView"));
        // Within this test, the second pause prints no interstitial.
        Assert.Equal(0, Ads(Type("click guimanager OnPause")));
    }

    [Fact]
    public void RestartReloadsTheLevelWithAFiveSecondCover()
    {
        Level(2, 1);
        // Level 2 with car index 1 places Car2 at CarPosition2. After 2.1 seconds of play and a
        // restart, the car must be back there. After 4.9 more seconds, the timer must read between
        // 235 and 236 while the cover still shows, and the cover must be gone by 5.1 seconds.
        Type("wait 2.1", "click guimanager OnRestart", "wait 4.9");
        Assert.Equal(GameObject.Find("CarPosition2").transform.position, GameObject.Find("Car2(Clone)").transform.position);
        Assert.InRange(TimerScriptForRide.timer1, 235, 236);
        Assert.True(Shown("Loading"));
        Type("wait 0.2");
        Assert.False(Shown("Loading"));
    }

    [Fact]
    public void HomeAndNextLevelLoadTheMenu()
    {
        Level(1);
        Type("click guimanager OnHome", "wait 0.1");
        // Home and Next level both lead to the menu scene named Main 1.
        Assert.Equal("Main 1", Engine.SceneName);
        Level(1);
        Type("click guimanager OnNextlevel", "wait 0.1");
        Assert.Equal("Main 1", Engine.SceneName);
    }

    [Fact]
    public void SettingsFromThePauseMenuHoldTimeUntilClosed()
    {
        Level(1);
        Type("click guimanager OnPause", "click guimanager Onsettings");
        Assert.True(Shown("SettingsPanel"));
        Assert.False(Shown("PauseMenu"));
        // Settings opened from pause slow time to 0.001 rather than stopping it, and closing them
        // restores a scale of 1.
        Assert.Equal(0.001f, Time.timeScale);
        Type("click guimanager OnclickHide");
        Assert.False(Shown("SettingsPanel"));
        Assert.True(Shown("GameView"));
        Assert.True(TimerRuns);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void CamhoodStepsTheCameraToItsNextView()
    {
        Level(1);
        var camera = Object.FindObjectOfType<RCC_Camera>();
        var view = camera.cameraMode;
        Type("click guimanager camhood");
        Assert.NotEqual(view, camera.cameraMode);
    }

    [Fact]
    public void SettingsPanelSwitchesSoundAndSteeringOnTheNextFrame()
    {
        Type("wait 5", "click mainmenu OnSettings", "wait 0.1");
        Assert.False(AudioListener.pause);
        // The sound icons swap at once, but AudioListener.pause changes only after the 0.02-second
        // wait.
        Type("click SettingsScript OffSound");
        Assert.False(Shown("SoundOn"));
        Assert.True(Shown("SoundOff"));
        Assert.False(AudioListener.pause);
        Type("wait 0.02");
        Assert.True(AudioListener.pause);
        // Each steering choice sets its RCC_Settings flag and moves the highlight ring away from
        // the previous mode.
        Type("click SettingsScript OnSound", "click SettingsScript tilt", "wait 0.02");
        Assert.True(Shown("SoundOn"));
        Assert.False(AudioListener.pause);
        Assert.True(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.True(Shown("TiltRing"));
        Assert.False(Shown("SteeringRing"));
        Type("click SettingsScript Onbutton", "wait 0.02");
        Assert.False(RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.True(Shown("ButtonRing"));
        Assert.False(Shown("TiltRing"));
        Type("click SettingsScript OnSteering", "wait 0.02");
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering);
        Assert.True(Shown("SteeringRing"));
        Assert.False(Shown("ButtonRing"));
        Type("click SettingsScript cross");
        Assert.False(Shown("SettingsPanel"));
    }

    [Fact]
    public void EffectsSplashSpinAndVanish()
    {
        Level(1);
        var splashes = new[] { "splash1", "splash2", "splash3", "splash4" };
        Type("enter splash Finish");
        // A Finish collider leaves the splashes alone. The Player tag starts looping and sets the
        // time to 5, a stay resets it to 0, and exit stops the loop.
        Assert.All(splashes, s => Assert.False(GameObject.Find(s).GetComponent<ParticleSystem>().loop));
        Type("enter splash Player");
        Assert.All(splashes, s => Assert.True(GameObject.Find(s).GetComponent<ParticleSystem>().loop));
        Assert.All(splashes, s => Assert.Equal(5f, GameObject.Find(s).GetComponent<ParticleSystem>().time));
        Type("stay splash Player");
        Assert.All(splashes, s => Assert.Equal(0f, GameObject.Find(s).GetComponent<ParticleSystem>().time));
        Type("exit splash Player");
        Assert.All(splashes, s => Assert.False(GameObject.Find(s).GetComponent<ParticleSystem>().loop));
        var spinner = GameObject.Find("Spinner").transform;
        spinner.rotation = Quaternion.identity;
        Type("wait 1.5");
        // From identity, 1.5 seconds must give y of -0.7071 and w of 0.7071, a quarter turn in the
        // negative direction around Y, which is about 60 degrees a second.
        Assert.Equal(-0.7071f, spinner.rotation.y, 3);
        Assert.Equal(0.7071f, spinner.rotation.w, 3);
        Type("enter destroyboj Finish");
        Assert.False(Shown("Pickup"));
    }
}
