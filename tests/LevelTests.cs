/*
 * Plays single levels by typed commands and checks the start, the countdown, parking, the level
 * end and the ways a level fails. AssertFails types its lines and requires the fail and back
 * panels shown, the playmodenew banner and one ad among what they print.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
    /// <summary>
    /// GameObject.Find looks only among active objects, so a hidden text object gives null and this
    /// throws.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    void AssertFails(params string[] lines)
    {
        var printed = Type(lines);
        Assert.True(Shown("FailPanel"));
        Assert.True(Shown("BackPanel"));
        Assert.Contains("Banner shown: playmodenew", printed);
        Assert.Equal(1, Ads(printed));
    }

    [Fact]
    public void LevelStartPlacesTheCarShowsTheLevelAndCoversTwoSeconds()
    {
        Level(1);
        var car = GameObject.FindWithTag("Player");
        Assert.Equal(GameObject.Find("CarPosition1").transform.position, car.transform.position);
        Assert.True(Shown("Level1"));
        Assert.False(Shown("Level2"));
        Assert.Same(car.transform, Object.FindObjectOfType<RCC_Camera>().playerCar);
        PlayerPrefs.SetInt("TotalCoins", 120);
        // 1.8 seconds is 108 frames, still short of the two seconds the loading cover lasts; the
        // next 0.2 seconds reach it.
        Type("wait 1.8");
        Assert.True(Shown("Loading"));
        Assert.Contains("Banner removed: loadinggui", Type("wait 0.2"));
        Assert.False(Shown("Loading"));
        Assert.Equal("120", Text("CoinsText"));
    }

    [Fact]
    public void CountdownFailsTheLevelAtZero()
    {
        Level(1);
        Type("wait 50");
        Assert.Equal("  0: 50", Text("TimerText"));
        Assert.Equal(1f, Time.timeScale);
        AssertFails("wait 50");
        // A fail leaves time at 0.01 of its speed, so each later frame adds only a hundredth of
        // 1/60 second.
        Assert.Equal(0.01f, Time.timeScale);
    }

    [Fact]
    public void ParkingCompletesTheLevelThreeSecondsAfterTheCarEnters()
    {
        Level(3);
        PlayerPrefs.SetInt("Levels", 3);
        // At 2.9 seconds the completion, due three seconds after entry, has not come; 0.2 seconds
        // more pass it.
        Type("enter parkingscript Player", "wait 2.9");
        Assert.False(Shown("CompletePanel"));
        var printed = Type("wait 0.2");
        Assert.True(Shown("CompletePanel"));
        Assert.Equal("70", Text("CoinsText"));
        Assert.Equal(4, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(1, Ads(printed));
        // Leaving and entering again pays no more coins and raises no level.
        Type("exit parkingscript Player", "enter parkingscript Player", "wait 3.1");
        Assert.Equal("70", Text("CoinsText"));
        Assert.Equal(4, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void ParkingRaisesLevelsOnlyFromTheHighestLevelAndOnlyForTheCar()
    {
        Level(3);
        Type("enter parkingscript Finish", "wait 3.1");
        Assert.False(Shown("CompletePanel"));
        PlayerPrefs.SetInt("Levels", 5);
        Type("enter parkingscript Player", "wait 3.1");
        Assert.Equal(70, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
        // Completed raises Levels only from 3 in this level: 5 stays 5, while 3 becomes 4.
        Type("click parkingscript Completed");
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
        PlayerPrefs.SetInt("Levels", 3);
        Type("click parkingscript Completed");
        Assert.Equal(4, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(80, PlayerPrefs.GetInt("TotalAmount"));
    }

    [Fact]
    public void LevelEndCompletesTheLevelForTheCarOnly()
    {
        Level(1);
        Type("enter nextlevetrigger Finish");
        Assert.False(Shown("CompletePanel"));
        var printed = Type("enter nextlevetrigger Player");
        Assert.Equal(1, PlayerPrefs.GetInt("level2"));
        Assert.True(Shown("CompletePanel"));
        Assert.Equal(1, Ads(printed));
    }

    [Fact]
    public void CrashIntoAFinishObjectFailsTheLevel()
    {
        Level(1);
        Type("hit levelfail Finish");
        Assert.True(GameObject.FindWithTag("Player").GetComponent<Rigidbody>().isKinematic);
        AssertFails("wait 0.1");
    }

    [Fact]
    public void HazardFailsTheLevelForTheCarOnly()
    {
        Level(1);
        Type("enter tofail Finish", "wait 0.1");
        Assert.False(Shown("FailPanel"));
        AssertFails("enter tofail Player", "wait 0.1");
    }

    [Fact]
    public void FourthCrateLostFailsTheLevelThreeSecondsLater()
    {
        Level(1);
        // Three crates are lost, then a fourth after four seconds; the fail comes three seconds
        // after the fourth, so not at 2.9 seconds but by 3.1.
        Type("hit dabbaobj dabba", "hit dabbaobj dabba", "hit dabbaobj dabba", "wait 4", "hit dabbaobj dabba", "wait 2.9");
        Assert.False(Shown("FailPanel"));
        AssertFails("wait 0.2");
    }
}
