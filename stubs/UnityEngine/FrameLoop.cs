// Stand-in for Unity's player loop (the engine is not rebuilt): the host's frame loop with a fixed step; Player and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const double Epsilon = 1e-5;
        // The fixed frame step in seconds; every Time value follows it.
        public static float step = 1f / 30f;
        // Builds the first scene's contents; LoadScene and LoadFirstScene call it.
        public static Action firstScene;
        public static int frame;
        public static double time, unscaledTime;
        internal static float timeScale = 1f;
        internal static bool sceneRequested;
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // One frame: Start of new behaviours, Update, coroutines, LateUpdate, canvas update, cameras, end of frame, destroy queue, scene load, then time advances.
        public static void Step()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Live(mb) && !mb.started) { mb.started = true; Send(mb, "Start"); }
            // Update and LateUpdate are the only per-frame messages sent; FixedUpdate, which Unity
            // sends on its physics step, never is.
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb) && mb.started) Send(mb, "Update");
            foreach (Coroutine c in coroutines.ToArray()) if (!c.done && Ready(c)) Advance(c);
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (Live(mb) && mb.started) Send(mb, "LateUpdate");
            Canvas.ForceUpdateCanvases();
            Camera.RenderAll();
            foreach (Coroutine c in coroutines.ToArray()) if (!c.done && c.wait is WaitForEndOfFrame) Advance(c);
            // Objects queued by Destroy go only after rendering and end-of-frame coroutines, so
            // they still get OnRenderObject that frame; Unity removes them after the Update loop,
            // before rendering.
            foreach (KeyValuePair<Object, double> kv in destroyQueue.ToArray())
                if (kv.Value <= time + Epsilon) { destroyQueue.Remove(kv); DestroyNow(kv.Key); }
            // A pending load destroys each root not marked DontDestroyOnLoad and then rebuilds
            // firstScene, since that is the only scene there is; Unity loads the scene that was
            // requested.
            if (sceneRequested)
            {
                sceneRequested = false;
                foreach (GameObject go in GameObject.all.ToArray())
                    if (go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
                LoadFirstScene();
            }
            Input.EndFrame();
            frame++;
            time += step * timeScale;
            unscaledTime += step;
        }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

        public static void LoadFirstScene() { if (firstScene != null) firstScene(); }

        // Clears the world: every object destroyed, time, input and queues back to the start.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            GameObject.all.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
            frame = 0; time = unscaledTime = 0; timeScale = 1f; sceneRequested = false;
            Input.Reset();
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

        internal static MethodInfo Find(Type type, string name, int argc)
        {
            string key = type.FullName + ":" + name + ":" + argc;
            if (methods.TryGetValue(key, out MethodInfo mi)) return mi;
            for (Type t = type; mi == null && t != null && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc) { mi = m; break; }
            return methods[key] = mi;
        }

        // Calls a message by name, as Unity does; an exception is logged, not thrown.
        internal static void Send(Object o, string name)
        {
            MethodInfo mi = Find(o.GetType(), name, 0);
            if (mi == null) return;
            try
            {
                if (mi.Invoke(o, null) is IEnumerator e && o is MonoBehaviour mb) Start(mb, e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static Coroutine Start(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.wait is Coroutine child) return child.done;
            if (c.wait is AsyncOperation op) return op.isDone;
            if (c.wait is WaitForEndOfFrame) return false;
            if (c.wait is WaitForSeconds) return frame > c.frame && time + Epsilon >= c.until;
            return frame > c.frame;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { End(c); return; }
            }
            catch (Exception e) { Debug.LogException(e); End(c); return; }
            object w = c.routine.Current;
            c.frame = frame;
            if (w is IEnumerator e2) w = Start(c.owner, e2);
            if (w is WaitForSeconds s) c.until = time + s.seconds;
            c.wait = w;
        }

        static void End(Coroutine c) { c.done = true; coroutines.Remove(c); }

        internal static void Stop(MonoBehaviour mb, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)mb && match(c)) End(c);
        }
        internal static void StopAll(MonoBehaviour mb) { Stop(mb, c => true); }

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                GameObject.Deactivate(go);
                Kill(go);
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    StopAll(mb);
                    if (mb.awoken && mb.enabled && c.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                    if (mb.awoken) Send(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else { Send(o, "OnDestroy"); o.destroyed = true; }
        }

        static void Kill(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb)
                {
                    StopAll(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
            }
            foreach (Transform ch in go.transform.children.ToArray()) Kill(ch.gameObject);
            go.destroyed = true;
            GameObject.all.Remove(go);
        }
    }
}
