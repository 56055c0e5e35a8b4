// Stand-in for Unity's player loop and scene loading. This is the stand-in's own API for the host program
// (example/): it builds scenes through the host's scene table and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        private static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static string pendingScene;

        /// <summary>Builds the named scene's objects; set by the host from its scene table.</summary>
        public static Action<string> SceneBuilder;

        public static string ActiveScene { get; private set; }

        /// <summary>Every object of the scene, depth first in sibling order.</summary>
        public static IEnumerable<Transform> AllTransforms()
        {
            return roots.ToList().SelectMany(r => r.SelfAndDescendants());
        }

        /// <summary>Clears the scene, the frame's state and the engine's statics: a fresh start of the program.</summary>
        public static void Reset()
        {
            Clear();
            ActiveScene = null;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.SetFrame(new Touch[0], new KeyCode[0]);
            Application.quitRequested = false;
        }

        /// <summary>Removes every object of the old scene and builds the new one at once.</summary>
        public static void LoadScene(string name)
        {
            Clear();
            ActiveScene = name;
            SceneBuilder(name);
            StartNew();
        }

        private static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            destroyed.Clear();
            started.Clear();
            pendingScene = null;
        }

        /// <summary>Runs one frame of the given seconds with the given touches and held keys.</summary>
        public static void Frame(float seconds, Touch[] touches, KeyCode[] keys)
        {
            Input.SetFrame(touches, keys);
            Time.time += seconds * Time.timeScale;

            StartNew();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled).ToList())
            {
                Call(b, "Update");
            }
            foreach (IEnumerator c in coroutines.ToList())
            {
                WWW www = c.Current as WWW;
                if (www != null && !www.Wait()) continue;
                bool more;
                try
                {
                    more = c.MoveNext();
                }
                catch (Exception e)
                {
                    Report(e);
                    more = false;
                }
                if (!more) coroutines.Remove(c);
            }
            foreach (GameObject g in destroyed)
            {
                Transform t = g.transform;
                (t.parentT == null ? roots : t.parentT.children).Remove(t);
            }
            destroyed.Clear();
            Input.SetFrame(new Touch[0], new KeyCode[0]);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        /// <summary>Calls Start once on each behaviour that has not started yet.</summary>
        private static void StartNew()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => !started.Contains(b)).ToList())
            {
                started.Add(b);
                Call(b, "Start");
            }
        }

        private static IEnumerable<MonoBehaviour> Behaviours()
        {
            return AllTransforms().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>());
        }

        private static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        private static void Report(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.pendingScene = sceneName;
        }
    }
}
