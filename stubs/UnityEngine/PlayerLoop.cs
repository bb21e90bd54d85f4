/*
 * Stand-in for Unity's player loop (not Unity's code), on a virtual clock. Each Step advances
 * Time, calls Start once on each enabled behaviour the first frame its object is active in the
 * hierarchy, then FixedUpdate, Update, the coroutines, the tweens (a hook DOTween's replacement
 * sets) and the messages queued for the main thread. Messages are found by name, private ones
 * too, on the most derived type first; an exception in one is logged and the loop goes on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 0.05f;

        static readonly List<Transform> s_Roots = new List<Transform>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly Queue<Action> s_MainThread = new Queue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Advances the tweens by the frame's time; DOTween's replacement sets it.</summary>
        public static Action<float> TweenUpdate;

        /// <summary>Forgets every object, coroutine and queued message, and restarts the clock.</summary>
        public static void Reset()
        {
            s_Roots.Clear();
            s_Coroutines.Clear();
            s_MainThread.Clear();
            Time.Reset();
            Input.Reset();
        }

        public static void Step(float deltaTime = FrameTime)
        {
            Time.Advance(deltaTime);
            List<MonoBehaviour> behaviours = ActiveBehaviours();
            foreach (MonoBehaviour b in behaviours)
                if (!b.m_Started && b.isActiveAndEnabled)
                {
                    b.m_Started = true;
                    SendMessage(b, "Start");
                }
            foreach (string message in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in behaviours)
                    if (b.m_Started && b.isActiveAndEnabled) SendMessage(b, message);
            RunCoroutines();
            if (TweenUpdate != null) Guard(() => TweenUpdate(deltaTime));
            for (int n = s_MainThread.Count; n > 0; n--) Guard(s_MainThread.Dequeue());
            Input.EndFrame();
        }

        /// <summary>Runs frames until the given seconds have passed on the clock.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step();
        }

        /// <summary>Ends the program's run: OnApplicationQuit on every active behaviour.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour b in ActiveBehaviours()) SendMessage(b, "OnApplicationQuit");
        }

        /// <summary>Queues an action for the next frame, as a message from another thread would be.</summary>
        internal static void Post(Action action) { s_MainThread.Enqueue(action); }

        internal static IEnumerable<Transform> Roots { get { return s_Roots.ToArray(); } }

        internal static void AddRoot(Transform t) { if (!s_Roots.Contains(t)) s_Roots.Add(t); }
        internal static void RemoveRoot(Transform t) { s_Roots.Remove(t); }
        internal static bool IsRoot(Transform t) { return s_Roots.Contains(t); }

        static List<MonoBehaviour> ActiveBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (Transform root in s_Roots.ToArray())
                root.Walk(t => t.gameObject.activeInHierarchy, t => list.AddRange(t.GetComponents<MonoBehaviour>()));
            return list;
        }

        /// <summary>
        /// An object by name or by a path of its last names, inactive ones too when asked;
        /// "NAME#N" is the N-th such object.
        /// </summary>
        public static GameObject Find(string path, bool includeInactive)
        {
            int hash = path.LastIndexOf('#'), skip = 0;
            if (hash > 0 && int.TryParse(path.Substring(hash + 1), out skip)) path = path.Substring(0, hash);
            string[] names = path.Split('/');
            GameObject found = null;
            foreach (Transform root in s_Roots.ToArray())
                root.Walk(t => found == null && (includeInactive || t.gameObject.activeSelf), t =>
                {
                    Transform p = t;
                    for (int i = names.Length - 1; i >= 0 && p != null; i--, p = p.parent)
                        if (p.name != names[i]) return;
                    if (--skip <= 0) found = t.gameObject;
                });
            return found;
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            MethodInfo method;
            if (s_Methods.TryGetValue((type, name), out method)) return method;
            for (Type t = type; t != null && method == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1) { method = m; break; }
            return s_Methods[(type, name)] = method;
        }

        internal static void SendMessage(Component target, string name, object value = null)
        {
            MethodInfo method = FindMethod(target.GetType(), name);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            Guard(() => method.Invoke(target, args));
        }

        static void Guard(Action action)
        {
            try { action(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { m_Owner = owner, m_Routine = routine, m_Name = name };
            s_Coroutines.Add(c);
            Resume(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match) { s_Coroutines.RemoveAll(match); }

        static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (!s_Coroutines.Contains(c)) continue;
                if (c.m_Owner == null || !c.m_Owner.gameObject.activeInHierarchy) s_Coroutines.Remove(c);
                else if (Time.time >= c.m_ResumeAt - 1e-4f) Resume(c);
            }
        }

        static void Resume(Coroutine c)
        {
            bool more = false;
            Guard(() => more = c.m_Routine.MoveNext());
            if (!more) { s_Coroutines.Remove(c); return; }
            var wait = c.m_Routine.Current as WaitForSeconds;
            c.m_ResumeAt = wait == null ? 0 : Time.time + wait.m_Seconds;
        }
    }

    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup { get { return time; } }

        internal static void Reset() { time = deltaTime = 0; }
        internal static void Advance(float dt) { time += dt; deltaTime = dt; }
    }

    /// <summary>The pointer as the host hands it in: a position and a press that lasts a frame.</summary>
    public static class Input
    {
        static bool s_Down;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Down; }

        internal static void Press(Vector2 position) { mousePosition = position; s_Down = true; }

        internal static void EndFrame() { s_Down = false; }
        internal static void Reset() { s_Down = false; mousePosition = Vector3.zero; }
    }

    public enum SystemLanguage { Chinese, ChineseSimplified, ChineseTraditional, English, German, Russian, French, Japanese, Korean, Unknown }

    public static class Application
    {
        public static bool runInBackground { get; set; }

        /// <summary>Follows the environment's locale (LC_ALL, LC_MESSAGES, LANG).</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string locale = Environment.GetEnvironmentVariable("LC_ALL");
                if (string.IsNullOrEmpty(locale)) locale = Environment.GetEnvironmentVariable("LC_MESSAGES");
                if (string.IsNullOrEmpty(locale)) locale = Environment.GetEnvironmentVariable("LANG");
                string code = (locale ?? string.Empty).Split('_', '.', '-')[0].ToLowerInvariant();
                switch (code)
                {
                    case "zh": return SystemLanguage.Chinese;
                    case "en": return SystemLanguage.English;
                    case "de": return SystemLanguage.German;
                    case "ru": return SystemLanguage.Russian;
                    case "fr": return SystemLanguage.French;
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    default: return SystemLanguage.Unknown;
                }
            }
        }
    }

    public static class Debug
    {
        /// <summary>Every line logged since the last Reset, for whoever drives the game.</summary>
        public static readonly List<string> Lines = new List<string>();
        public static System.IO.TextWriter Output = Console.Error;

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }
        public static void LogException(Exception e) { Write("Exception", e); }

        static void Write(string kind, object message)
        {
            string line = kind + ": " + message;
            Lines.Add(line);
            if (Output != null) Output.WriteLine(line);
        }
    }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    /// <summary>Records each event and logs it.</summary>
    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>>();

        public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data)
        {
            Events.Add(new KeyValuePair<string, IDictionary<string, object>>(name, data));
            Debug.Log("Analytics " + name + " " + string.Join(",", data));
            return AnalyticsResult.Ok;
        }
    }
}
