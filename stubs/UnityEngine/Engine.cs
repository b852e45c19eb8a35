// Stand-in for the Unity engine's player loop and Time: Engine.RunFrames is the one call the host
// and tests use to run frames. Each frame advances time by a fixed 1/30 s and sends the Unity
// messages by reflection (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
// OnDestroy), runs coroutines and Invoke/InvokeRepeating, and destroys objects at its end.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly object Sync = new object();
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> s_destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static bool s_inFrame;
        static bool s_endOfFrame;
        static bool s_quitRequested;

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public double time;
            public double rate;
        }

        /// <summary>Set by Application.Quit(); the host stops running frames when it is true.</summary>
        public static bool QuitRequested { get { return s_quitRequested; } }

        /// <summary>Runs count frames.</summary>
        public static void RunFrames(int count)
        {
            lock (Sync)
            {
                for (int i = 0; i < count; i++) Frame();
            }
        }

        /// <summary>Runs frames until condition is true, at most maxFrames of them; returns whether it
        /// became true. The condition is checked before each frame and after the last.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; ; i++)
            {
                if (condition()) return true;
                if (i >= maxFrames) return false;
                RunFrames(1);
            }
        }

        static void Frame()
        {
            Time.Advance();
            s_inFrame = true;
            try
            {
                for (int pass = 0; pass < 10 && StartPending(); pass++) { }
                int steps = Time.TakeFixedSteps();
                Time.s_inFixedStep = true;
                try
                {
                    for (int i = 0; i < steps; i++) SendToLive("FixedUpdate");
                }
                finally { Time.s_inFixedStep = false; }
                SendToLive("Update");
                RunInvokes();
                RunCoroutines();
                SendToLive("LateUpdate");
                ProcessDestroys();
                s_endOfFrame = true;
                RunCoroutines();
                ProcessDestroys();
            }
            finally
            {
                s_inFrame = false;
                s_endOfFrame = false;
            }
        }

        // ---- messages ----

        static MethodInfo FindMessage(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_messages.TryGetValue(type, out byName)) s_messages[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (byName.TryGetValue(name, out m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
            byName[name] = m;
            return m;
        }

        /// <summary>Calls the behaviour's parameterless method of that name, if it has one; an
        /// IEnumerator it returns is started as a coroutine. Exceptions are logged, as Unity does.</summary>
        static bool Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMessage(b.GetType(), message);
            if (m == null) return false;
            try
            {
                // Any message that returns an IEnumerator is run as a coroutine here, not only
                // Start; Unity allows this for Start but not for Awake, OnEnable or Update.
                IEnumerator routine = m.Invoke(b, null) as IEnumerator;
                if (routine != null) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
            }
            return true;
        }

        static bool StartPending()
        {
            bool any = false;
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (b.m_destroyed || !b.m_enabledNotified || b.m_started) continue;
                b.m_started = true;
                any = true;
                Send(b, "Start");
            }
            return any;
        }

        /// <summary>Sends the message to every enabled behaviour on an active object, starting it first
        /// if it has not started yet.</summary>
        static void SendToLive(string message)
        {
            foreach (MonoBehaviour b in s_behaviours.ToArray())
            {
                if (b.m_destroyed || !b.m_enabledNotified) continue;
                if (!b.m_started)
                {
                    b.m_started = true;
                    Send(b, "Start");
                    if (b.m_destroyed || !b.m_enabledNotified) continue;
                }
                Send(b, message);
            }
        }

        /// <summary>Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's active
        /// state and its enabled flag; a behaviour whose object is inactive loses its coroutines.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            if (b.m_destroyed || b.m_gameObject == null) return;
            bool active = b.m_gameObject.activeInHierarchy;
            if (active && !b.m_awoken)
            {
                b.m_awoken = true;
                Send(b, "Awake");
                if (b.m_destroyed) return;
                active = b.m_gameObject.activeInHierarchy;
            }
            bool want = active && b.m_enabled && b.m_awoken;
            if (want != b.m_enabledNotified)
            {
                b.m_enabledNotified = want;
                Send(b, want ? "OnEnable" : "OnDisable");
            }
            if (!active) StopCoroutines(b, null, null);
        }

        internal static void RefreshTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null) Refresh(b);
            }
            foreach (Transform child in go.transform.m_children.ToArray()) RefreshTree(child.gameObject);
        }

        // ---- destruction ----

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!Object.IsAlive(obj)) return;
            lock (Sync) s_destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_time + delay));
        }

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var due = new List<Object>();
                for (int i = 0; i < s_destroys.Count; i++)
                {
                    if (s_destroys[i].Value > Time.s_time + 1e-6) continue;
                    due.Add(s_destroys[i].Key);
                    s_destroys.RemoveAt(i--);
                }
                if (due.Count == 0) return;
                foreach (Object o in due) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            lock (Sync)
            {
                if (!Object.IsAlive(obj)) return;
                if (obj is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed: destroy the GameObject instead.");
                    return;
                }
                GameObject go = obj as GameObject;
                Component c = obj as Component;
                if (go != null)
                {
                    Transform t = go.transform;
                    if (t.m_parent != null) t.m_parent.m_children.Remove(t);
                    t.m_parent = null;
                    DestroyTree(go);
                }
                else if (c != null) DestroyComponent(c);
                else obj.m_destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            foreach (Transform child in go.transform.m_children.ToArray()) DestroyTree(child.gameObject);
            go.transform.m_destroyed = true;
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (b.m_enabledNotified)
                {
                    b.m_enabledNotified = false;
                    Send(b, "OnDisable");
                }
                if (b.m_awoken) Send(b, "OnDestroy");
                StopCoroutines(b, null, null);
                CancelInvokes(b, null);
                s_behaviours.Remove(b);
            }
            c.m_destroyed = true;
            c.m_gameObject.m_components.Remove(c);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { m_owner = owner, m_root = routine };
            lock (Sync)
            {
                if (routine == null || !Object.IsAlive(owner) || !owner.gameObject.activeInHierarchy)
                {
                    Debug.LogError("Coroutine couldn't be started because " + (routine == null ? "the routine is null" : "the game object '" + owner.name + "' is inactive or destroyed") + "!");
                    co.m_done = true;
                    return co;
                }
                co.m_stack.Push(routine);
                s_coroutines.Add(co);
                Step(co);
            }
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine, Coroutine which)
        {
            lock (Sync)
            {
                foreach (Coroutine co in s_coroutines)
                {
                    if (!ReferenceEquals(co.m_owner, owner)) continue;
                    if (routine != null && !ReferenceEquals(co.m_root, routine)) continue;
                    if (which != null && !ReferenceEquals(co, which)) continue;
                    co.m_done = true;
                }
            }
        }

        /// <summary>Runs the coroutine until it yields something to wait for, or ends.</summary>
        static void Step(Coroutine co)
        {
            while (!co.m_done)
            {
                if (co.m_stack.Count == 0)
                {
                    co.m_done = true;
                    return;
                }
                IEnumerator top = co.m_stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    co.m_done = true;
                    return;
                }
                if (co.m_done) return;
                if (!more)
                {
                    co.m_stack.Pop();
                    continue;
                }
                object yielded = top.Current;
                IEnumerator nested = yielded as IEnumerator;
                if (nested != null)
                {
                    co.m_stack.Push(nested);
                    continue;
                }
                co.m_wait = yielded;
                co.m_waitFrame = Time.frameCount;
                WaitForSeconds w = yielded as WaitForSeconds;
                if (w != null) co.m_waitUntil = Time.s_time + w.m_seconds;
                if (yielded is WaitForEndOfFrame) co.m_endOfFrame = s_inFrame && !s_endOfFrame ? Time.frameCount : Time.frameCount + 1;
                return;
            }
        }

        static bool Ready(Coroutine co)
        {
            object wait = co.m_wait;
            if (wait is WaitForEndOfFrame) return s_endOfFrame && Time.frameCount >= co.m_endOfFrame;
            Coroutine other = wait as Coroutine;
            if (other != null) return other.m_done;
            if (Time.frameCount <= co.m_waitFrame) return false;
            if (wait is WaitForSeconds) return Time.s_time + 1e-6 >= co.m_waitUntil;
            WWW www = wait as WWW;
            if (www != null) return www.isDone;
            AsyncOperation op = wait as AsyncOperation;
            if (op != null) return op.isDone;
            return true; // null, a number or anything else: one frame
        }

        static void RunCoroutines()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool resumedAfterCoroutine = false;
                foreach (Coroutine co in s_coroutines.ToArray())
                {
                    if (co.m_done) continue;
                    MonoBehaviour owner = co.m_owner;
                    if (!Object.IsAlive(owner) || !owner.gameObject.activeInHierarchy)
                    {
                        co.m_done = true;
                        continue;
                    }
                    if (pass > 0 && !(co.m_wait is Coroutine)) continue;
                    if (!Ready(co)) continue;
                    if (co.m_wait is Coroutine) resumedAfterCoroutine = true;
                    Step(co);
                }
                s_coroutines.RemoveAll(c => c.m_done);
                if (!resumedAfterCoroutine) return;
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
        {
            lock (Sync) s_invokes.Add(new InvokeEntry { target = target, method = method, time = Time.s_time + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            lock (Sync) s_invokes.RemoveAll(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            lock (Sync) return s_invokes.Exists(e => ReferenceEquals(e.target, target) && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e)) continue; // cancelled by an earlier call
                if (!Object.IsAlive(e.target))
                {
                    s_invokes.Remove(e);
                    continue;
                }
                if (Time.s_time + 1e-6 < e.time) continue;
                if (e.rate > 0)
                {
                    e.time += e.rate;
                    if (e.time <= Time.s_time) e.time = Time.s_time + e.rate;
                }
                else s_invokes.Remove(e);
                if (!Send(e.target, e.method))
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
            }
        }

        // ---- application ----

        internal static void Quit()
        {
            lock (Sync)
            {
                // Unlike Unity's player, which closes the program, this only notifies behaviours
                // and sets the flag; frames keep running until the host checks QuitRequested.
                if (s_quitRequested) return;
                s_quitRequested = true;
                foreach (MonoBehaviour b in s_behaviours.ToArray())
                    if (!b.m_destroyed && b.m_awoken) Send(b, "OnApplicationQuit");
            }
        }

        /// <summary>Copies value-type and string fields declared below MonoBehaviour: all of them for the
        /// stand-ins' own types, the public ones (what Unity would have serialized) for the project's.</summary>
        internal static void CopyFields(Object from, Object to, bool allFields)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                string asm = t.Assembly.GetName().Name;
                bool all = allFields || asm == "UnityEngine" || asm == "NGUI";
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    // Reference fields are never copied, and for the project's types private
                    // fields are skipped even when Unity would serialize them, so a copy can miss
                    // fields that Unity's Instantiate carries over.
                    if (f.IsInitOnly || !(f.FieldType.IsValueType || f.FieldType == typeof(string))) continue;
                    if (all || f.IsPublic) f.SetValue(to, f.GetValue(from));
                }
            }
            Behaviour bf = from as Behaviour, bt = to as Behaviour;
            if (bf != null && bt != null) bt.m_enabled = bf.m_enabled;
        }
    }

    public static class Time
    {
        internal const double FrameStep = 1.0 / 30.0;
        internal static double s_time;
        internal static bool s_inFixedStep;
        static double s_realtime;
        static double s_fixedTime;
        static float s_deltaTime;
        static float s_unscaledDeltaTime;
        static int s_frameCount;
        static float s_timeScale = 1f;
        static float s_fixedDeltaTime = 0.02f;

        /// <summary>Game time in seconds at the start of this frame (scaled by timeScale).</summary>
        public static float time { get { return (float)s_time; } }

        /// <summary>This frame's scaled step (1/30 s × timeScale); fixedDeltaTime inside FixedUpdate.</summary>
        public static float deltaTime { get { return s_inFixedStep ? s_fixedDeltaTime : s_deltaTime; } }

        public static float unscaledDeltaTime { get { return s_unscaledDeltaTime; } }

        /// <summary>Unscaled seconds since start: 1/30 s per frame run.</summary>
        public static float realtimeSinceStartup { get { return (float)s_realtime; } }

        public static int frameCount { get { return s_frameCount; } }

        public static float timeScale
        {
            get { return s_timeScale; }
            set { s_timeScale = value < 0f ? 0f : value; }
        }

        public static float fixedDeltaTime
        {
            get { return s_fixedDeltaTime; }
            set { s_fixedDeltaTime = value > 0.0001f ? value : 0.0001f; }
        }

        internal static void Advance()
        {
            s_frameCount++;
            // A frame always counts as exactly 1/30 s, however long it took to run, unlike Unity,
            // which measures the real time between frames.
            s_unscaledDeltaTime = (float)FrameStep;
            s_deltaTime = (float)(FrameStep * s_timeScale);
            s_time += FrameStep * s_timeScale;
            s_realtime += FrameStep;
        }

        /// <summary>How many FixedUpdate steps fit in the game time that has passed (at most 10).</summary>
        internal static int TakeFixedSteps()
        {
            int n = 0;
            // At most ten fixed steps run per frame, and any backlog beyond that is dropped by
            // snapping fixed time to game time; Unity limits catch-up through
            // Time.maximumDeltaTime instead.
            while (s_fixedTime + s_fixedDeltaTime <= s_time + 1e-6 && n < 10)
            {
                s_fixedTime += s_fixedDeltaTime;
                n++;
            }
            if (n == 10) s_fixedTime = s_time;
            return n;
        }
    }
}
