// Stand-in for the Unity engine (UnityEngine), written for this project: the host driver. Unity runs the frame loop,
// the scripts' lifecycle (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy), coroutines, Invoke,
// end-of-frame Destroy and scene loading; here the host (the start, the tests) drives them through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // ---- settings ----

        // Game time a frame lasts (seconds, before Time.timeScale). Time.time advances by this, so runs repeat.
        public static float FrameStep = 1f / 30f;

        // Application.dataPath.
        public static string DataPath = Path.Combine(Directory.GetCurrentDirectory(), "Data");

        // The file PlayerPrefs keep their values in (relative paths are from the current directory).
        public static string PrefsFile = "PlayerPrefs.json";

        // Set by Application.Quit.
        public static bool QuitRequested;

        // Exceptions thrown by the game's scripts (Unity logs them and goes on; so does the stand-in).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        // ---- state ----

        static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();      // scene objects, creation order
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> s_Invokes = new List<PendingInvoke>();
        static readonly List<KeyValuePair<Object, double>> s_Destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> s_Loads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly List<Component> s_Deferred = new List<Component>();
        static readonly HashSet<string> s_Printed = new HashSet<string>();
        static int s_DeferDepth;
        static bool s_InFrame;

        sealed class PendingInvoke
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public int frame;
        }

        // ---- host API ----

        public static void RegisterScene(string name, Action build)
        {
            s_Scenes[name] = build;
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        // One frame with the key held down (the player presses it, e.g. Escape: Android's back key).
        public static void PressKey(KeyCode key)
        {
            Input.s_Down.Add(key);
            try { Frame(); }
            finally { Input.s_Down.Remove(key); }
        }

        // Runs frames until done() is true (checked before each frame); false if maxFrames passed first.
        public static bool RunUntil(Func<bool> done, int maxFrames)
        {
            for (int i = 0; ; i++)
            {
                if (done()) return true;
                if (i >= maxFrames) return false;
                Frame();
            }
        }

        // One frame: time advances; Start (first time) then Update on enabled scripts of active objects; Invokes;
        // coroutines; LateUpdate; then the Destroys and scene loads asked for during the frame.
        public static void Frame()
        {
            if (s_InFrame) throw new InvalidOperationException("Engine.Frame called from inside a frame");
            s_InFrame = true;
            try
            {
                Time.s_FrameCount++;
                // deltaTime is always FrameStep times the time scale, unlike Unity, which measures
                // the real time the last frame took.
                Time.s_DeltaTime = FrameStep * Time.timeScale;
                Time.s_Time += Time.s_DeltaTime;

                // Only the scripts that have a Start, Update or LateUpdate take part (most widgets have none).
                List<MonoBehaviour> snap = new List<MonoBehaviour>();
                foreach (MonoBehaviour b in s_Behaviours)
                    if (HasFrameMethods(b.GetType())) snap.Add(b);
                foreach (MonoBehaviour b in snap)
                {
                    if (b.m_Destroyed || b.m_Started || !b.m_Awoken || !b.isActiveAndEnabled) continue;
                    b.m_Started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null) StartCoroutine(b, routine);
                }
                foreach (MonoBehaviour b in snap)
                    if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "Update");
                RunInvokes();
                RunCoroutines();
                foreach (MonoBehaviour b in snap)
                    if (!b.m_Destroyed && b.m_Started && b.isActiveAndEnabled) Call(b, "LateUpdate");
                RunDestroys();
                RunLoads();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        // Destroys every object (without callbacks) and clears scenes, timers, coroutines, Invokes, time and the
        // cached PlayerPrefs (read again from Engine.PrefsFile). The settings above are kept.
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) DestroyNow(go, false);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_Destroys.Clear();
            s_Loads.Clear();
            s_Deferred.Clear();
            s_Scenes.Clear();
            s_Printed.Clear();
            s_DeferDepth = 0;
            Exceptions.Clear();
            QuitRequested = false;
            Time.Reset();
            // The seed is fixed so that runs repeat, unlike Unity, which seeds its generator
            // differently on each start.
            Random.seed = 0;
            Screen.Reset();
            PlayerPrefs.Unload();
            Resources.Clear();
            Caching.Clear();
        }

        // ---- lifecycle ----

        internal static bool IsLive(GameObject go)
        {
            return !ReferenceEquals(go, null) && !go.m_IsAsset && go.activeInHierarchy;
        }

        // Game scripts are never blank-added; engine and widget types (declared in the stand-ins) are.
        internal static bool IsBlankable(Type t)
        {
            return t.Assembly == typeof(Engine).Assembly && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
                && !t.ContainsGenericParameters && t != typeof(Transform);
        }

        internal static Type FindStubType(string name)
        {
            foreach (Type t in typeof(Engine).Assembly.GetTypes())
                if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
            return null;
        }

        internal static void BeginDefer()
        {
            s_DeferDepth++;
        }

        // Awake/OnEnable for the components added while deferred, in the order they were added.
        internal static void EndDefer()
        {
            if (--s_DeferDepth > 0) return;
            s_DeferDepth = 0;
            while (s_Deferred.Count > 0)
            {
                Component[] batch = s_Deferred.ToArray();
                s_Deferred.Clear();
                foreach (Component c in batch) c.m_AwakePending = false;
                foreach (Component c in batch)
                    if (!c.m_Destroyed && IsLive(c.gameObject)) AwakeAndEnable(c);
            }
        }

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.m_IsAsset) return;
            if (c is MonoBehaviour) s_Behaviours.Add((MonoBehaviour)c);
            if (s_DeferDepth > 0)
            {
                c.m_AwakePending = true;
                s_Deferred.Add(c);
            }
            else if (IsLive(c.gameObject))
                AwakeAndEnable(c);
        }

        static void AwakeAndEnable(Component c)
        {
            if (!c.m_Awoken)
            {
                c.m_Awoken = true;
                if (c is MonoBehaviour) Call(c, "Awake");
            }
            Behaviour b = c as Behaviour;
            if (b != null && !b.m_Destroyed && b.m_Enabled && !b.m_EnabledCalled && IsLive(b.gameObject))
            {
                b.m_EnabledCalled = true;
                if (b is MonoBehaviour) Call(b, "OnEnable");
            }
        }

        static void Disable(Behaviour b)
        {
            if (!b.m_EnabledCalled) return;
            b.m_EnabledCalled = false;
            if (b is MonoBehaviour) Call(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!b.m_Awoken || b.m_AwakePending || !IsLive(b.gameObject)) return;
            if (b.m_Enabled) AwakeAndEnable(b);
            else Disable(b);
        }

        // Applies a change of activity or parent to go's subtree, then runs Awake/OnEnable on objects that became
        // active and OnDisable (and stops coroutines) on those that became inactive.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var subtree = new List<GameObject>();
            Collect(go, subtree);
            bool[] before = new bool[subtree.Count];
            for (int i = 0; i < subtree.Count; i++) before[i] = IsLive(subtree[i]);
            change();
            for (int i = 0; i < subtree.Count; i++)
            {
                GameObject o = subtree[i];
                bool after = IsLive(o);
                if (after == before[i] || o.m_Destroyed) continue;
                foreach (Component c in o.m_Components.ToArray())
                {
                    if (c.m_Destroyed || c.m_AwakePending) continue;
                    if (after) AwakeAndEnable(c);
                    else if (c is Behaviour)
                    {
                        Disable((Behaviour)c);
                        if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
                    }
                }
            }
        }

        static void Collect(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform t in go.transform.m_Children) Collect(t.gameObject, list);
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            s_Destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + t));
        }

        static void RunDestroys()
        {
            var due = new List<Object>();
            for (int i = 0; i < s_Destroys.Count; i++)
            {
                if (s_Destroys[i].Value > Time.s_Time + 1e-6) continue;
                due.Add(s_Destroys[i].Key);
                s_Destroys.RemoveAt(i--);
            }
            foreach (Object o in due) DestroyNow(o, true);
        }

        internal static void DestroyNow(Object obj, bool callbacks)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject)
            {
                GameObject go = (GameObject)obj;
                DestroyTree(go, callbacks);
                go.transform.AttachRaw(null);
            }
            else if (obj is Transform)
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component)
            {
                Component c = (Component)obj;
                DestroyComponent(c, callbacks);
                c.gameObject.m_Components.Remove(c);
            }
            else
                obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go, bool callbacks)
        {
            foreach (Component c in go.m_Components.ToArray())
                if (!(c is Transform)) DestroyComponent(c, callbacks);
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (!child.m_Destroyed) DestroyTree(child.gameObject, callbacks);
            go.m_Destroyed = true;
            go.transform.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        static void DestroyComponent(Component c, bool callbacks)
        {
            if (c.m_Destroyed) return;
            if (callbacks)
            {
                if (c is Behaviour) Disable((Behaviour)c);
                if (c.m_Awoken && c is MonoBehaviour) Call(c, "OnDestroy");
            }
            c.m_Destroyed = true;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                s_Behaviours.Remove(mb);
                StopCoroutines(mb);
                CancelInvokes(mb);
            }
        }

        // ---- scenes ----

        internal static AsyncOperation LoadScene(string name, bool async)
        {
            if (!s_Scenes.ContainsKey(name))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            var op = new AsyncOperation();
            // Outside a frame, a non-async load happens at once. From inside a frame it waits
            // until that frame's end. Unity finishes such a load in the next frame.
            if (!async && !s_InFrame) DoLoad(name, op);
            else s_Loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        static void RunLoads()
        {
            while (s_Loads.Count > 0)
            {
                var load = s_Loads[0];
                s_Loads.RemoveAt(0);
                DoLoad(load.Key, load.Value);
            }
        }

        // Destroys every root not kept by DontDestroyOnLoad, then runs the scene's builder (Awake/OnEnable of what it
        // adds run after it, as Unity wakes a loaded scene's objects together).
        static void DoLoad(string name, AsyncOperation op)
        {
            foreach (GameObject go in s_Objects.ToArray())
                if (!go.m_Destroyed && go.transform.m_Parent == null && !go.m_KeepOnLoad) DestroyNow(go, true);
            BeginDefer();
            try
            {
                s_Scenes[name]();
            }
            finally
            {
                EndDefer();
            }
            op.Complete();
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: routine is null");
                return null;
            }
            if (owner.m_Destroyed || !IsLive(owner.gameObject))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(owner, routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            object current;
            try
            {
                if (!c.m_Routine.MoveNext())
                {
                    c.m_Finished = true;
                    return;
                }
                current = c.m_Routine.Current;
            }
            catch (Exception e)
            {
                Report(e);
                c.m_Finished = true;
                return;
            }
            c.m_YieldFrame = Time.s_FrameCount;
            if (current is IEnumerator) current = StartCoroutine(c.m_Owner, (IEnumerator)current);
            if (current is WaitForSeconds) c.m_ResumeTime = Time.s_Time + ((WaitForSeconds)current).m_Seconds;
            c.m_Wait = current;
        }

        // null or anything else: next frame. WaitForSeconds: when Time.time reaches it. Coroutine: when it ends.
        // WWW: the frame waits for the reply (so runs repeat), and the coroutine goes on next frame. AsyncOperation: when done.
        static bool Ready(Coroutine c)
        {
            object w = c.m_Wait;
            if (w is Coroutine) return ((Coroutine)w).m_Finished;
            if (Time.s_FrameCount <= c.m_YieldFrame) return false;
            if (w is WaitForSeconds) return Time.s_Time >= c.m_ResumeTime - 1e-6;
            if (w is WWW) { ((WWW)w).WaitForReply(); return true; }
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            return true;
        }

        static void RunCoroutines()
        {
            for (int pass = 0; pass < 100; pass++)
            {
                bool progressed = false;
                foreach (Coroutine c in s_Coroutines.ToArray())
                {
                    if (c.m_Finished) continue;
                    if (c.m_Owner.m_Destroyed || !IsLive(c.m_Owner.gameObject)) { c.m_Finished = true; continue; }
                    if (!Ready(c)) continue;
                    Advance(c);
                    progressed = true;
                }
                if (!progressed) break;
            }
            s_Coroutines.RemoveAll(c => c.m_Finished);
        }

        static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)owner) c.m_Finished = true;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            s_Invokes.Add(new PendingInvoke { owner = owner, method = method, time = Time.s_Time + time, frame = Time.s_FrameCount });
        }

        internal static void CancelInvokes(MonoBehaviour owner)
        {
            s_Invokes.RemoveAll(i => i.owner == (object)owner);
        }

        static void RunInvokes()
        {
            foreach (PendingInvoke i in s_Invokes.ToArray())
            {
                if (i.frame >= Time.s_FrameCount || i.time > Time.s_Time + 1e-6) continue;
                s_Invokes.Remove(i);
                if (!i.owner.m_Destroyed) Call(i.owner, i.method);
            }
        }

        // ---- reflection ----

        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        static readonly Dictionary<Type, bool> s_FrameTypes = new Dictionary<Type, bool>();

        static bool HasFrameMethods(Type type)
        {
            bool has;
            if (!s_FrameTypes.TryGetValue(type, out has))
                s_FrameTypes[type] = has = FindMethod(type, "Start") != null || FindMethod(type, "Update") != null
                    || FindMethod(type, "LateUpdate") != null;
            return has;
        }

        // The parameterless method of that name (any access level, declared on the type or a base).
        static MethodInfo FindMethod(Type type, string name)
        {
            var key = new KeyValuePair<Type, string>(type, name);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(AnyInstance))
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition) { found = m; break; }
            s_Methods[key] = found;
            return found;
        }

        // For SendMessage: a method of that name taking the value, or taking nothing.
        internal static MethodInfo FindMessageMethod(Type type, string name, object value)
        {
            MethodInfo none = null;
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(AnyInstance))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
                    if (ps.Length == 0 && none == null) none = m;
                }
            return none;
        }

        internal static object Call(object target, string method)
        {
            MethodInfo m = FindMethod(target.GetType(), method);
            return m == null ? null : Invoke(target, m, null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Report(e);
            }
            return null;
        }

        // Logs a script's exception (each distinct one once on the console) and goes on, as Unity does.
        internal static void Report(Exception e)
        {
            if (Exceptions.Count < 1000) Exceptions.Add(e);
            string text = e.ToString();
            if (s_Printed.Count < 10000 && s_Printed.Add(text)) Console.Error.WriteLine(text);
        }
    }
}
