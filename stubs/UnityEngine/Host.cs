// Stand-in for the Unity engine's player loop (not a Unity API): the host's controls. Levels holds what each
// level builds, Frame runs one frame of 1/30 s with the input given for it, and Report is where the
// stand-ins say what would be seen or heard. A script's exception is reported and the frame goes on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30;
        public static readonly Dictionary<int, Action> Levels = new Dictionary<int, Action>();
        public static Action<string> Report = Console.WriteLine;
        public static int Errors;
        public static bool HasQuit { get; internal set; }
        internal static readonly List<GameObject> Scene = new List<GameObject>();
        static readonly List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
        internal static float gameTime;
        internal static int pendingLevel;
        internal static AsyncOperation loading;
        internal static Vector3 touch;
        internal static bool touching;
        internal static KeyCode keyDown;

        public static void Load(int level)
        {
            Scene.Clear();
            destroys.Clear();
            loading = null;
            Application.loadedLevel = level;
            Levels[level]();
            Report("[level] " + level + " loaded");
        }

        public static void Tap()
        {
            touching = true;
            touch = new Vector3(Screen.width / 2, Screen.height / 2, 0);
            Frame();
        }

        public static void Press(KeyCode key)
        {
            keyDown = key;
            Frame();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime)
            {
                Frame();
            }
        }

        public static void Frame(Action input = null)
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            gameTime += Time.deltaTime;
            var behaviours = Scene.ToArray().SelectMany(o => o.components.OfType<Behaviour>()).ToArray();
            foreach (var b in behaviours.OfType<MonoBehaviour>().Where(b => !b.awoken && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in behaviours.OfType<MonoBehaviour>().Where(b => !b.started && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                b.Call("Start");
            }
            if (input != null)
            {
                Guard(() => { input(); return null; });
            }
            foreach (var b in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy && (b as MonoBehaviour)?.started != false))
            {
                b.EngineUpdate();
            }
            // Invokes and coroutines advance here for every behaviour in the scene, active or not,
            // whereas Unity stops a behaviour's coroutines when its game object is deactivated.
            foreach (var b in behaviours.OfType<MonoBehaviour>())
            {
                b.RunInvokes();
                b.StepCoroutines();
            }
            // A due destroy only takes the object out of Scene. Its children stay in Scene and it
            // stays in its parent's children list, whereas Unity destroys an object together with
            // its children.
            foreach (var d in destroys.Where(d => d.due <= gameTime).ToArray())
            {
                destroys.Remove(d);
                Scene.Remove(d.target);
            }
            touching = false;
            keyDown = KeyCode.None;
            if (loading != null)
            {
                loading.progress = Math.Min(1, loading.progress + FrameTime / 2);
                if (loading.progress >= 1)
                {
                    pendingLevel = loading.level;
                }
            }
            if (pendingLevel != 0)
            {
                int level = pendingLevel;
                pendingLevel = 0;
                Load(level);
            }
        }

        internal static void DestroyLater(GameObject target, float delay)
        {
            destroys.Add((target, gameTime + delay));
        }

        internal static object Guard(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Errors++;
                Report("[error] " + (e.InnerException ?? e));
                return null;
            }
        }
    }
}
