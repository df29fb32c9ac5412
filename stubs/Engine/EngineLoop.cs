// The engine's player loop (no Unity type): frames, messages by name, and the application messages.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>
        /// Each Frame advances the clock a fixed 0.1 s; Unity's frame time varies.
        /// </summary>
        public const double Step = 0.1;
        internal static int frame;
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Pending> invokes = new List<Pending>();
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<GameObject> toDestroy = new List<GameObject>();
        internal static HashSet<KeyCode> keysNext = new HashSet<KeyCode>(), keysNow = new HashSet<KeyCode>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static double now { get { return frame * Step; } }
        public static bool QuitRequested { get; internal set; }
        // Exceptions thrown by messages, invokes and coroutines (the engine logs them and goes on).
        public static readonly List<Exception> Errors = new List<Exception>();

        internal class Pending
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        public static void Frame()
        {
            frame++;
            keysNow = keysNext;
            keysNext = new HashSet<KeyCode>();
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
                if (mb.live && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in all)
                if (mb.live && mb.started) Send(mb, "Update");
            List<Pending> due = invokes.FindAll(p => p.due <= now + 1e-6);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (Pending p in due)
                if (invokes.Remove(p) && p.target) Send(p.target, p.method);
            foreach (Coroutine co in routines.ToArray())
                if (!co.done && co.ready()) co.step();
            routines.RemoveAll(c => c.done);
            LeanTween.update();
            foreach (MonoBehaviour mb in all)
                if (mb.live && mb.started) Send(mb, "LateUpdate");
            destroyPending();
        }

        public static void Run(float seconds)
        {
            double end = now + seconds - 1e-6;
            while (now < end && !QuitRequested)
                Frame();
        }

        public static void SendApplicationPause(bool paused) { sendAll("OnApplicationPause", paused); }
        public static void SendApplicationFocus(bool focus) { sendAll("OnApplicationFocus", focus); }
        public static void SendApplicationQuit() { sendAll("OnApplicationQuit"); }
        public static void PressKey(KeyCode key) { keysNext.Add(key); }

        public static void Reset()
        {
            foreach (MonoBehaviour mb in behaviours)
                foreach (Component c in mb.go.components) { c.destroyed = true; c.go.destroyed = true; }
            behaviours.Clear(); invokes.Clear(); routines.Clear(); toDestroy.Clear(); keysNext.Clear(); keysNow.Clear();
            Errors.Clear();
            frame = 0; QuitRequested = false;
            LeanTween.tweens.Clear();
            Application.reset();
            Analytics.Analytics.Events.Clear();
            Audio.AudioMixerSnapshot.active = null;
            UTNotifications.Manager.Instance.Scheduled.Clear();
            NativeShare.Shared.Clear();
            UniPasteBoard.text = null;
        }

        static void sendAll(string message, params object[] args)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb && mb.gameObject.activeInHierarchy) Send(mb, message, args);
        }

        // Calls the named method (private or public) as the engine sends a message.
        internal static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var key = (mb.GetType(), message, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null)
                return;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { fail(e.InnerException); }
        }

        internal static void fail(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        // Switches each destroyed object off (OnDisable), sends OnDestroy to the scripts that woke, marks it and its children
        // destroyed and takes it out of the hierarchy.
        static void destroyPending()
        {
            GameObject[] list = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (GameObject g in list)
            {
                if (!g) continue;
                g.active = false;
                GameObject.Refresh(g);
                destroyTree(g);
                g.transform.setParent(null);
            }
        }

        static void destroyTree(GameObject g)
        {
            foreach (Component c in g.components)
            {
                if (c is MonoBehaviour mb)
                {
                    behaviours.Remove(mb);
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                c.destroyed = true;
            }
            foreach (Transform child in g.transform)
                destroyTree(child.gameObject);
            g.destroyed = true;
        }
    }
}
