// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts, the
// game's classes and the example call. There is no rendering; the scene is a flat list of objects,
// and Engine is the frame loop that the example drives in place of the player.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>Takes a GameObject out of the scene at once; its pending Invoke calls are dropped.</summary>
        public static void Destroy(Object obj)
        {
            Engine.scene.Remove(obj as GameObject);
            Engine.invokes.RemoveAll(call => call.script.gameObject == obj);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.scene.SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>As in the engine, only active objects are found.</summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.scene.Find(o => o.activeSelf && o.tag == tag);
        }

        /// <summary>Calls that method, private ones too, on each script of the object, as a click does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value == null ? new object[0] : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(call => call.script == this && call.method == methodName);
        }

        internal void Call(string methodName, params object[] args)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    /// <summary>The frame loop: Start once for each new script, then Update, LateUpdate and the Invoke calls that are due.</summary>
    public static class Engine
    {
        const double Step = 0.125;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        public static double time { get; private set; }

        /// <summary>An empty scene, no saved preferences and the clock at zero.</summary>
        public static void Reset()
        {
            scene.Clear();
            invokes.Clear();
            PlayerPrefs.DeleteAll();
            time = 0;
        }

        public static void Frame()
        {
            var scripts = scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts)
                script.Call("Update");
            foreach (var script in scripts)
                script.Call("LateUpdate");
            while (invokes.Count > 0)
            {
                var next = invokes.OrderBy(call => call.due).First();
                if (next.due > time)
                    break;
                invokes.Remove(next);
                next.script.Call(next.method);
            }
        }

        /// <summary>Runs frames in fixed steps until the given seconds have passed.</summary>
        public static void Run(double seconds)
        {
            for (var end = time + seconds; time < end;)
            {
                time += Step;
                Frame();
            }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out var value) && value; }
    }

    /// <summary>A blank placeholder: a name only.</summary>
    public class Sprite : Object { }

    /// <summary>A name only; nothing is heard.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>What the source has played, oldest first.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) { played.Add(clip); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.Error.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>Nothing is loaded, so nothing is unloaded.</summary>
        public static void UnloadUnusedAssets() { }
    }

    /// <summary>Ints kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out var value) ? value : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text = "";
    }
}
