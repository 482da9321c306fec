// Stands in for the Unity engine's player loop: the stand-in-only driver that start/ and tests call.
// A simulated clock: every Frame adds FrameSeconds to Time.time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class EngineHost
    {
        /// <summary>
        /// Every frame lasts exactly this long, so Time.deltaTime never varies as it does in Unity.
        /// </summary>
        public const float FrameSeconds = 0.05f;
        public static List<string> Log = new List<string>();
        public static List<string> Errors = new List<string>();
        public static event Action<string> SceneLoaded;
        public static string LoadedScene { get; set; } = "";

        internal static double now;
        internal static int frameCount;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<string> sceneNames = new List<string>();
        internal static string pendingScene;
        static bool anyDestroyed;

        internal sealed class Invocation
        {
            public MonoBehaviour owner; public string method; public double due; public float repeat; public bool cancelled;
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go.transform.parentT == null) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            now = 0; frameCount = 0; pendingScene = null; LoadedScene = ""; sceneNames.Clear();
            Log.Clear(); Errors.Clear(); anyDestroyed = false;
            PlayerPrefs.Forget();
            PlayerIOClient.PlayerIOHost.Forget();
            StandIn.PhpService.Forget();
            Random.InitState(0);
        }

        public static void Frame()
        {
            // A request sent in one frame has its answer by the next.
            WWW.WaitForAll();
            now += FrameSeconds;
            frameCount++;
            for (int i = 0; i < behaviours.Count; i++)
            {
                var mb = behaviours[i];
                if (!mb.started && mb.awoken && mb.isActiveAndEnabled) { mb.started = true; mb.Send(mb.messages.Start); }
            }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it on its own fixed
            // timestep, which can be zero or several times in one frame.
            Tick(0);
            Tick(1);
            RunInvokes();
            int n = coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                var co = coroutines[i];
                if (!co.done && (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)) co.done = true;
                if (!co.done && co.Ready) co.Step();
            }
            Tick(2);
            EndOfFrame();
        }

        public static void RunSeconds(float seconds)
        {
            double end = now + seconds - 1e-6;
            while (now < end) Frame();
        }

        public static bool RunUntil(Func<bool> cond, float maxSeconds)
        {
            double end = now + maxSeconds - 1e-6;
            while (!cond())
            {
                if (now >= end) return false;
                Frame();
            }
            return true;
        }

        // A scene object for start/ and tests to build a scene's roots on: like the placeholders,
        // it grows the children and components the scripts look up.
        public static GameObject SceneObject(string name) { return new GameObject(name) { IsPlaceholder = true }; }

        public static T[] FindObjects<T>()
        {
            var found = new List<T>();
            foreach (var go in objects)
                if (!go.destroyed) foreach (var c in go.components) if (c is T t && !c.destroyed) found.Add(t);
            return found.ToArray();
        }

        static readonly string[] tickNames = { "FixedUpdate", "Update", "LateUpdate" };
        static void Tick(int which)
        {
            for (int i = 0; i < behaviours.Count; i++)
            {
                var mb = behaviours[i];
                var call = which == 0 ? mb.fixedUpdate : which == 1 ? mb.update : mb.lateUpdate;
                if (call != null && mb.started && mb.isActiveAndEnabled) mb.Call(call, tickNames[which]);
            }
        }

        static void RunInvokes()
        {
            int n = invokes.Count;
            for (int i = 0; i < n; i++)
            {
                var inv = invokes[i];
                if (inv.cancelled || now < inv.due - 1e-6) continue;
                if (inv.owner.destroyed) { inv.cancelled = true; continue; }
                if (inv.repeat > 0) inv.due += inv.repeat; else inv.cancelled = true;
                var m = Messages.Find(inv.owner.GetType(), inv.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
                else inv.owner.Send(m);
            }
            invokes.RemoveAll(inv => inv.cancelled);
        }

        static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in batch) DestroyNow(o);
            }
            if (pendingScene != null)
            {
                var scene = pendingScene; pendingScene = null;
                foreach (var go in objects.ToArray())
                    if (!go.destroyed && go.transform.parentT == null && !go.keepOnLoad) DestroyNow(go);
                LoadedScene = scene;
                SceneLoaded?.Invoke(scene);
            }
            coroutines.RemoveAll(co => co.done);
            if (anyDestroyed)
            {
                anyDestroyed = false;
                objects.RemoveAll(go => go.destroyed);
                behaviours.RemoveAll(mb => mb.destroyed);
                invokes.RemoveAll(inv => inv.owner.destroyed);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            anyDestroyed = true;
            if (o is GameObject go)
            {
                DestroyTree(go, go.activeInHierarchy);
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject go, bool active)
        {
            go.destroyed = true;
            foreach (var c in go.components.ToArray()) DestroyComponent(c, active);
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject, active && child.gameObject.activeSelf);
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb.enabled) mb.Send(mb.messages.OnDisable);
                mb.Send(mb.messages.OnDestroy);
            }
            c.destroyed = true;
            foreach (var co in coroutines) if (co.owner == c) co.done = true;
        }

        // go's activeInHierarchy just changed: wake, enable or disable the scripts below it.
        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            Propagate(go, nowActive);
            if (!nowActive)
                foreach (var co in coroutines) if (!co.done && !co.owner.gameObject.activeInHierarchy) co.done = true;
        }

        static void Propagate(GameObject go, bool nowActive)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                if (nowActive && !mb.awoken) mb.Wake();
                else if (mb.awoken && mb.enabled) mb.Send(nowActive ? mb.messages.OnEnable : mb.messages.OnDisable);
            }
            foreach (var child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Propagate(child.gameObject, nowActive);
        }

        internal static void SendToHierarchy(Transform t, string message)
        {
            foreach (var c in t.gameObject.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                    mb.Send(message == "OnTransformParentChanged" ? mb.messages.OnTransformParentChanged : mb.messages.OnBeforeTransformParentChanged);
            foreach (var child in t.children.ToArray()) SendToHierarchy(child, message);
        }

        internal static void LogLine(string line)
        {
            Log.Add(line);
            System.Console.WriteLine(line);
        }

        internal static void LogException(Exception e, string where)
        {
            // Like Unity's console: the exception, then the script line it was thrown from.
            var line = e.GetType().Name + ": " + e.Message + " (in " + where + ")";
            var frames = (e.StackTrace ?? "").Split('\n');
            line += " " + (Array.Find(frames, f => f.Contains(".cs:line")) ?? frames[0]).Trim();
            Errors.Add(line);
            LogLine(line);
        }

        internal static void LoadScene(string name)
        {
            SceneIndex(LoadedScene);
            SceneIndex(name);
            pendingScene = name;
        }

        /// <summary>
        /// Indices follow the order in which scene names are first seen, not a build list as in
        /// Unity, so the same scene can get a different index from run to run.
        /// </summary>
        internal static int SceneIndex(string name)
        {
            if (!sceneNames.Contains(name)) sceneNames.Add(name);
            return sceneNames.IndexOf(name);
        }

        /// <summary>
        /// An index never seen gives a made-up name, where Unity's LoadLevel fails on an index
        /// outside its build list.
        /// </summary>
        internal static string SceneName(int index) { return index >= 0 && index < sceneNames.Count ? sceneNames[index] : "Scene" + index; }
    }
}
