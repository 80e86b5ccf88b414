// Stand-in for the player loop that the Unity engine runs: scenes registered by name in build
// order, each laid out by a function that the start hands in, and frames that call the scripts'
// Awake, Start and Update and the Invokes that fall due. What it prints goes to standard output,
// a message repeated with nothing between printed once, as Unity's console collapses it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Stubs
{
    public static class Engine
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static (string name, Action layout)[] scenes = Array.Empty<(string, Action)>();
        static readonly List<(MonoBehaviour script, MethodInfo method, float due)> invokes = new List<(MonoBehaviour, MethodInfo, float)>();
        static int pending = -1;
        static float time;
        static string last;
        internal static List<GameObject> scene = new List<GameObject>();
        internal static int loaded;

        /// <summary>Set by Application.Quit.</summary>
        public static bool Quit;

        /// <summary>
        /// A new run: PlayerPrefs empty, time at its normal speed, the ad SDKs with no ad loaded and
        /// no banner, the first scene loaded at the next frame.
        /// </summary>
        public static void Start(params (string name, Action layout)[] buildScenes)
        {
            scenes = buildScenes;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            AudioListener.pause = Quit = false;
            last = null;
            admob.Admob.instance = new admob.Admob();
            UnityEngine.Advertisements.Advertisement.ready = Heyzap.HZInterstitialAd.available = StartApp.StartAppWrapper.loaded = false;
            Load(0);
        }

        public static string SceneName => scenes[loaded].name;

        /// <summary>The active objects of the loaded scene.</summary>
        public static List<GameObject> Objects => scene.Where(g => g.activeSelf).ToList();

        /// <summary>Takes an object that the layout made out of the scene, as an asset to instantiate.</summary>
        public static GameObject Prefab(GameObject asset)
        {
            scene.Remove(asset);
            return asset;
        }

        internal static int Find(string name) =>
            Array.FindIndex(scenes, s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));

        internal static void Load(int index) => pending = index;

        public static void Frame(float seconds)
        {
            if (pending >= 0)
            {
                scene = new List<GameObject>();
                invokes.Clear();
                loaded = pending;
                pending = -1;
                scenes[loaded].layout();
            }
            Time.deltaTime = seconds * Time.timeScale;
            for (var fresh = Scripts(c => !c.awoken); fresh.Count > 0; fresh = Scripts(c => !c.awoken))
                foreach (var script in fresh)
                {
                    script.awoken = true;
                    Call(script, "Awake");
                }
            foreach (var script in Scripts(c => !c.started))
                if (script.gameObject.activeSelf && script.enabled)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var script in Scripts(c => c.started))
                if (script.gameObject.activeSelf && script.enabled && !script.gameObject.destroyed)
                    Call(script, "Update");
            time += Time.deltaTime;
            for (var due = invokes.FindIndex(i => i.due <= time); due >= 0; due = invokes.FindIndex(i => i.due <= time))
            {
                var (script, method, _) = invokes[due];
                invokes.RemoveAt(due);
                if (!script.gameObject.destroyed)
                    Run(script, method);
            }
        }

        static List<MonoBehaviour> Scripts(Func<MonoBehaviour, bool> which) =>
            Objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(which).ToList();

        internal static MethodInfo Method(object target, string name) => target.GetType().GetMethod(name, Any);

        static void Call(MonoBehaviour script, string name)
        {
            var method = Method(script, name);
            if (method != null)
                Run(script, method);
        }

        /// <summary>Calls a script's method; what it throws is logged and the game goes on, as in Unity.</summary>
        public static void Run(object target, MethodInfo method, params object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        internal static void Invoke(MonoBehaviour script, string name, float delay)
        {
            var method = Method(script, name);
            if (method == null)
                Debug.LogError($"Trying to Invoke method: {script.GetType().Name}.{name} couldn't be called.");
            else
                invokes.Add((script, method, time + delay));
        }

        internal static void Log(string message)
        {
            if (message != last)
                Console.WriteLine(message);
            last = message;
        }

        /// <summary>Prints a line of the start's own, never collapsed.</summary>
        public static void Write(string line)
        {
            Console.WriteLine(line);
            last = null;
        }
    }
}
