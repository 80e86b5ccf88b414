/*
 * After Boot lays out the first scene, Main reads standard input line by line and hands each line
 * to Command, which splits it on spaces and lets Run choose by the first word. Wait advances whole
 * frames, and click calls a public method by reflection on the first active script of that class
 * name. Enter, stay, exit and hit deliver trigger or collision messages from the first active
 * object with a tag, and show prints the state. Any line Run rejects prints the usage text
 * instead.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Stubs;
using UnityEngine;

/// <summary>
/// The host's part: loads the scenes and turns typed commands, one a line, into frames, button
/// presses and contacts, until the input ends or the game quits.
/// </summary>
public static class Program
{
    const float Step = 1 / 60f;
    const string Usage = "usage: wait S | click SCRIPT METHOD [N] | enter|stay|exit|hit SCRIPT TAG | show";

    public static void Main()
    {
        Boot();
        string line;
        while (!Engine.Quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    /// <summary>Starts the game: the two scenes in build order, the menu shown by a first frame.</summary>
    public static void Boot()
    {
        Engine.Start(("Main 1", Scenes.Menu), ("gameplay", Scenes.Level));
        // Start only marks the first scene as pending; this frame lays it out and runs its first
        // Awake, Start and Update, so the menu is in place before the first command.
        Engine.Frame(Step);
    }

    public static void Command(string line)
    {
        if (!Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            Engine.Write(Usage);
    }

    static bool Run(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                // Seconds become a rounded frame count: wait 0.5 gives 0.5 / (1/60) = 30 frames,
                // and anything under half a frame gives none yet still succeeds. The loop stops
                // early if a frame quits the game.
                for (var frames = (int)Math.Round(seconds / Step); frames > 0 && !Engine.Quit; frames--)
                    Engine.Frame(Step);
                return true;
            case "click" when words.Length is 3 or 4:
                var script = Script(words[1]);
                var method = script?.GetType().GetMethod(words[2]);
                var args = words.Length == 4 && int.TryParse(words[3], out var number) ? new object[] { number } : new object[0];
                // GetMethod without binding flags finds only public methods, and only the
                // parameter count is compared; a fourth word that is not an integer yields no
                // argument, so a method taking one is rejected here.
                if (method == null || method.GetParameters().Length != args.Length)
                    return false;
                Engine.Run(script, method, args);
                return true;
            case "enter" or "stay" or "exit" or "hit" when words.Length == 3:
                var target = Script(words[1]);
                var other = GameObject.FindWithTag(words[2])?.GetComponent<Collider>();
                if (target == null || other == null)
                    return false;
                if (words[0] == "hit")
                    target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
                else
                    target.gameObject.SendMessage("OnTrigger" + char.ToUpper(words[0][0]) + words[0].Substring(1), other);
                return true;
            case "show" when words.Length == 1:
                Show();
                return true;
        }
        return false;
    }

    /// <summary>
    /// Only active objects are searched, so a script on a hidden panel cannot be clicked; the match
    /// is on the exact, case-sensitive class name, first in object and component order.
    /// </summary>
    static MonoBehaviour Script(string name) =>
        Engine.Objects.SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == name);

    /// <summary>What the screen shows: the scene, the settings, each active object and each PlayerPref.</summary>
    static void Show()
    {
        var rcc = RCC_Settings.Instance;
        Engine.Write($"scene {Engine.SceneName}, timeScale {Value(Time.timeScale)}, AudioListener.pause {AudioListener.pause}, " +
            $"useSteeringWheelForSteering {rcc.useSteeringWheelForSteering}, useAccelerometerForSteering {rcc.useAccelerometerForSteering}");
        foreach (var g in Engine.Objects)
            Engine.Write($"{g.name} [{g.tag}]" + string.Concat(g.GetComponents<Component>().Select(c => " | " + c.GetType().Name + Values(c))));
        Engine.Write("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => $"{p.Key}={p.Value}")));
    }

    /// <summary>A component's public values of simple type, and the names of the objects it holds.</summary>
    static string Values(Component component) => string.Concat(component.GetType()
        .GetMembers(BindingFlags.Public | BindingFlags.Instance)
        .Where(m => m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
        .Select(m => (m.Name, value: m is FieldInfo f ? f.GetValue(component) : (m as PropertyInfo)?.GetValue(component)))
        .Where(p => p.value is ValueType or string or UnityEngine.Object)
        .Select(p => $" {p.Name}={Value(p.value)}"));

    static string Value(object value) =>
        value is UnityEngine.Object o ? o.name : Convert.ToString(value, CultureInfo.InvariantCulture);
}
