using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scripts share statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game anew for each test and plays it with typed commands.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Program.Boot();
    }

    /// <summary>Types the lines and returns what they printed.</summary>
    protected string Type(params string[] lines)
    {
        var from = output.GetStringBuilder().Length;
        foreach (var line in lines)
            Program.Command(line);
        return output.ToString().Substring(from);
    }

    /// <summary>From the menu into the level scene with that car and level.</summary>
    protected string Level(int level, int car = 0) => Type("wait 5", "click mainmenu OnPlay",
        $"click mainmenu OnSelectCar {car}", $"click mainmenu OnSelectLevel {level}", "wait 0.1");

    protected static bool Shown(string name) => GameObject.Find(name) != null;
    protected static int Ads(string printed) => Regex.Matches(printed, "Ad shown").Count;
    protected string Printed => output.ToString();
}
