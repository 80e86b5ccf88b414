// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the game's scripts and the
// start call. Objects live in the loaded scene of Engine, which runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Stubs;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Copies components with MemberwiseClone, so arrays and other reference fields stay shared
        /// between original and copy, unlike Unity, which copies serialized fields and child
        /// objects; a Component passed as original, which Unity accepts, fails here.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.SetActive(source.activeSelf);
            foreach (var component in source.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy as T;
        }

        /// <summary>
        /// The object leaves the scene at once and a Component argument fails the cast, whereas
        /// Unity destroys at the end of the frame's update and accepts components.
        /// </summary>
        public static void Destroy(Object obj)
        {
            var gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            Engine.scene.Remove(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.Objects.SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public bool activeSelf => active;
        public Transform transform => (Transform)components[0];
        /// <summary>
        /// Only a flag: unlike Unity, activation calls no OnEnable or Awake here; a script on a
        /// newly shown object wakes at the next frame.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method of that name, public or not, on each script of the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            var receivers = components.OfType<MonoBehaviour>()
                .Select(c => (script: c, method: Engine.Method(c, methodName))).Where(r => r.method != null).ToList();
            if (receivers.Count == 0)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
            foreach (var (script, method) in receivers)
                Engine.Run(script, method, value);
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(g => g.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Calls the script's method of that name after the delay, in scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Turns the transform by angle degrees about axis, in its own space.</summary>
        public void Rotate(Vector3 axis, float angle) => rotation = rotation * Quaternion.AngleAxis(angle, axis);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            var length = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            if (length == 0)
                return identity;
            var half = angle * Math.PI / 360;
            var s = Math.Sin(half) / length;
            return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(half));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3}, {3:F3})", x, y, z, w);
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collision(Collider collider) { gameObject = collider.gameObject; }
        public GameObject gameObject { get; }
    }

    public class ParticleSystem : Component
    {
        public bool loop;
        public float time;

        /// <summary>Runs the system t seconds ahead, from its start when restart is set.</summary>
        public void Simulate(float t, bool withChildren, bool restart, bool fixedTimeStep)
        {
            if (restart)
                time = 0;
            time += t;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory and holding ints only, unlike Unity, which also stores floats and strings
        /// and saves them between runs.
        /// </summary>
        static readonly SortedDictionary<string, int> prefs = new SortedDictionary<string, int>();
        public static IEnumerable<KeyValuePair<string, int>> All => prefs;
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(Convert.ToString(message, CultureInfo.InvariantCulture));
        public static void LogError(object message) => Engine.Log("Error: " + message);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        /// <summary>Loads the scene of that name, matched without regard to case, at the next frame.</summary>
        public static void LoadLevel(string name)
        {
            var index = Engine.Find(name);
            if (index < 0)
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            else
                Engine.Load(index);
        }

        public static void LoadLevel(int index) => Engine.Load(index);
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }
}
