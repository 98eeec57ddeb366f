// Stand-in for the Unity engine: the frame loop, coroutines, time, scenes and the device's facts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    // Stand-in only: what the host calls to run the engine.
    public static class Engine
    {
        // A coroutine, an Invoke (method) or a Destroy (no method and no steps), with the scaled seconds it has waited.
        internal class Later
        {
            internal Object owner;
            internal IEnumerator steps;
            internal string method;
            internal object wait;
            internal float waited;
            internal int frame;
            internal bool done;
        }

        const float Epsilon = 1e-4f;
        public static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<Later> later = new List<Later>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneToLoad;
        static int frame;

        // Takes the object and its children out of the live scene: a prefab, whose scripts run only in its clones.
        public static void Prefab(GameObject prefab)
        {
            live.Remove(prefab);
            foreach (Transform child in prefab.transform.children)
            {
                Prefab(child.gameObject);
            }
        }

        // Runs one frame of the given seconds: Start, Update, coroutines, Invoke calls, Destroys, then a scene load.
        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            List<MonoBehaviour> scripts = live.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => s.enabled && !s.started).ToList())
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (script != null && script.started && script.enabled && script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            foreach (Later item in later.ToArray())
            {
                if (item.frame < frame)
                {
                    item.waited += Time.deltaTime;
                }
                if (item.done || item.owner == null && item.method != null || !Ready(item))
                {
                    continue;
                }
                if (item.steps != null)
                {
                    Step(item);
                    continue;
                }
                item.done = true;
                if (item.method != null)
                {
                    Call((MonoBehaviour)item.owner, item.method);
                }
                else
                {
                    DestroyNow(item.owner);
                }
            }
            later.RemoveAll(l => l.done || l.owner == null);
            if (sceneToLoad != null)
            {
                foreach (GameObject g in live.ToArray())
                {
                    DestroyNow(g);
                }
                later.Clear();
                string name = sceneToLoad;
                sceneToLoad = null;
                SceneManagement.SceneManager.Loaded(name);
            }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                methods[(type, name)] = method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method;
        }

        static void Call(MonoBehaviour script, string name)
        {
            Method(script.GetType(), name)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Add(Object owner, IEnumerator steps, string method, float seconds)
        {
            var item = new Later { owner = owner, steps = steps, method = method, wait = new WaitForSeconds(seconds), frame = frame };
            later.Add(item);
            if (steps != null)
            {
                Step(item);
            }
        }

        static void Step(Later routine)
        {
            routine.done = !routine.steps.MoveNext();
            routine.wait = routine.steps.Current;
            routine.waited = 0;
            routine.frame = frame;
        }

        // Coroutines resume no sooner than the next frame.
        static bool Ready(Later item)
        {
            switch (item.wait)
            {
                case WaitForSeconds w: return item.waited >= w.seconds - Epsilon && (item.steps == null || item.frame < frame);
                case WWW www: return www.isDone && item.frame < frame;
                default: return item.frame < frame;
            }
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            if (target is GameObject g)
            {
                live.Remove(g);
                g.transform.parent = null;
                foreach (Component component in g.components)
                {
                    component.destroyed = true;
                }
                foreach (Transform child in g.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed and can be set, unlike Unity, where Screen.width and
        /// Screen.height are read-only and come from the device.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// <summary>
        /// Errors go to standard output just like Log, unlike Unity, which marks them as errors in
        /// its log.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Quit here only raises quitting and leaves stopping to the host, unlike a Unity player,
        /// which shuts the application down.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName; }
        }

        /// <summary>
        /// Gives the operating system's description, unlike Unity, which gives the device's model.
        /// </summary>
        public static string deviceModel { get { return RuntimeInformation.OSDescription; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        // Raised when a scene is loaded: the host builds it here, as Unity would from the scene file.
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() { return active; }

        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.Networking
{
    // Only for HttpUtils' using: the game posts through WWW.
    internal static class Placeholder
    {
    }
}
