/*
 * Fails a level through the hazard trigger, then clicks the two video buttons of Ads_videos and
 * checks what a watched or a closed rewarded video does to the panels, the car and the cash.
 */
using UnityEngine;
using Xunit;

public class ContinueTests : Play
{
    [Theory]
    [InlineData("click Ads_videos free_video_1_dekho")]
    [InlineData("click Ads_videos free_video_2_dekho")]
    public void ContinueAfterAFailPutsTheCarBackFrozenForOneSecond(string button)
    {
        Level(2);
        var car = GameObject.FindWithTag("Player");
        // The car is moved off its spot so that a return to CarPosition2 shows that the continue
        // placed it.
        car.transform.position = new Vector3(1, 2, 3);
        Type("enter tofail Player", "wait 0.1");
        var printed = Type(button, "wait 0.1");
        Assert.Equal(1, Ads(printed));
        Assert.False(Shown("FailPanel"));
        Assert.False(Shown("BackPanel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(GameObject.Find("CarPosition2").transform.position, car.transform.position);
        Assert.Equal(RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody>().constraints);
        // Sixty frames at timeScale 1 make one second of game time, after which the freeze has
        // lapsed.
        Type("wait 1");
        Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);
    }

    [Fact]
    public void NoContinueNorCashForAVideoClosedBeforeItsEnd()
    {
        Level(2);
        // With this set, the stubbed rewarded video closes without its onRewarded event.
        admob.Admob.Instance().closeBeforeReward = true;
        var car = GameObject.FindWithTag("Player");
        car.transform.position = new Vector3(1, 2, 3);
        Type("enter tofail Player", "wait 0.1");
        Assert.Equal(1, Ads(Type("click Ads_videos free_video_1_dekho", "click guimanager watchvideo_to_continue", "wait 0.1")));
        Assert.True(Shown("FailPanel"));
        Assert.Equal(new Vector3(1, 2, 3), car.transform.position);
        Type("click Ads_videos free_video_2_dekho", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        Assert.True(Shown("FailPanel"));
    }

    [Fact]
    public void FreeVideoTwoAddsCashAndTheNextVideoIsLoaded()
    {
        Level(1);
        Type("enter tofail Player", "wait 0.1", "click Ads_videos free_video_2_dekho", "wait 1.1");
        Assert.Equal(5000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Contains("Ad shown: AdMob rewarded video", Type("enter tofail Player", "wait 0.1", "click Ads_videos free_video_1_dekho"));
    }
}
