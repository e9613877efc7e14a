// Stand-in of the Unity engine: the player loop that the real engine runs and a host drives.
// Simulated frames of 0.05 s, the messages Awake/OnEnable/Start/Update/OnDisable/OnGUI, coroutines,
// Invoke, scene loading at the end of the frame, and the printed trace (the host's screen and speakers).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every Frame advances the clock by exactly this much, so Now is frame × 0.05, giving 1.0
        /// after 20 frames, whereas Unity measures each frame's real duration.
        /// </summary>
        public const float FrameTime = 0.05f;
        public static TextWriter Out = Console.Out;
        public static TextWriter Err = Console.Error;
        /// <summary>The user's data folder; a host or test may point it elsewhere.</summary>
        public static string DataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "listening-games");
        public static Vector3 MousePosition;
        public static bool CapsLock, QuitRequested;
        public static string SceneName { get; private set; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static bool building;
        internal static int frame;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string pendingScene;

        public static double Now => frame * (double)FrameTime;

        public static void Print(string line) => Out.WriteLine($"[{Now,7:F2}] {line}");
        public static void Error(string line) => Err.WriteLine($"[{Now,7:F2}] {line}");

        public static void RegisterScene(string name, Action builder) => scenes[name] = builder;
        static bool Known(string name)
        {
            if (!scenes.ContainsKey(name)) Error($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            return scenes.ContainsKey(name);
        }

        internal static void RequestScene(string name)
        {
            if (Known(name)) pendingScene = name;
        }

        /// <summary>Keeps a game object out of every scene, as the engine keeps a prefab asset.</summary>
        public static T KeepAsPrefab<T>(T part) where T : Object
        {
            var go = part as GameObject ?? ((Component)(object)part).gameObject;
            go.prefab = true;
            roots.Remove(go);
            return part;
        }

        /// <summary>Every object of the loaded scene and those kept across loads, in hierarchy order.</summary>
        public static List<GameObject> AllObjects() => roots.ToList().SelectMany(Subtree).ToList();

        public static IEnumerable<GameObject> Subtree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

        /// <summary>Loads a scene at once: the frame loop does this at the end of a frame.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            if (!Known(name)) return;
            foreach (var root in roots.ToList())
                if (!root.kept) root.DestroyNow();
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            SceneName = name;
            Print("scene " + name);
            foreach (var root in roots.ToList())
                if (!root.kept) Activate(root);
            SceneManager.RaiseLoaded(new Scene(name));
        }

        /// <summary>Destroys everything and forgets the clock, as a new run of the player.</summary>
        public static void Reset()
        {
            foreach (var root in roots.ToList()) root.DestroyNow();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            frame = 0;
            QuitRequested = CapsLock = false;
            SceneManager.ClearHandlers();
        }

        /// <summary>
        /// Runs Start, Update, coroutines, due Invokes and OnGUI once each per frame, in that
        /// order. There is no FixedUpdate or LateUpdate here, which Unity also calls, and Unity may
        /// call OnGUI several times in one frame.
        /// </summary>
        public static void Frame()
        {
            frame++;
            var live = LiveBehaviours();
            foreach (var b in live)
                if (b.live && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in live)
                if (b.live) Send(b, "Update");
            foreach (var co in coroutines.ToList())
                if (!co.done) Advance(co);
            coroutines.RemoveAll(c => c.done);
            foreach (var inv in invokes.Where(i => i.due <= Now + 1e-6).ToList())
            {
                invokes.Remove(inv);
                if (inv.owner) Send(inv.owner, inv.method);
            }
            foreach (var b in LiveBehaviours()) Send(b, "OnGUI");
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Run(double seconds)
        {
            var end = Now + seconds - 1e-6;
            while (Now < end && !QuitRequested) Frame();
        }

        static List<MonoBehaviour> LiveBehaviours() =>
            AllObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();

        internal static void Activate(GameObject root)
        {
            if (building) return;
            foreach (var go in Subtree(root).ToList())
            {
                foreach (var c in go.components.ToList())
                {
                    if (!go.activeInHierarchy) break;
                    if (c is not Behaviour b || c.destroyed) continue;
                    if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
                    if (b.enabled && !b.live && !b.destroyed && go.activeInHierarchy) Enable(b);
                }
            }
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var go in Subtree(root).ToList())
                foreach (var b in go.components.OfType<Behaviour>().ToList())
                    if (b.live)
                    {
                        Disable(b);
                        if (b is MonoBehaviour m) StopCoroutines(m);
                    }
        }

        internal static void Enable(Behaviour b)
        {
            b.live = true;
            Send(b, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            b.live = false;
            b.OnStopped();
            Send(b, "OnDisable");
        }

        static void Send(Behaviour b, string message)
        {
            if (b is not MonoBehaviour) return;
            var type = b.GetType();
            if (!messages.TryGetValue((type, message), out var method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            if (method == null) return;
            try { method.Invoke(b, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        public static void Report(Exception e) =>
            Error($"{e.GetType().FullName}: {e.Message}\n{e.StackTrace}");

        internal static void InitSerializedFields(object target)
        {
            for (var t = target.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Only UnityEvents, arrays and List<> fields get filled in here, whereas
                    // Unity's serializer also turns null serialized strings into empty strings and
                    // creates instances of serializable classes.
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField))) || f.GetValue(target) != null) continue;
                    var ft = f.FieldType;
                    if (typeof(UnityEvent).IsAssignableFrom(ft)) f.SetValue(target, Activator.CreateInstance(ft));
                    else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines.Where(c => c.owner == (object)owner)) co.done = true;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, Now + delay));

        static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                switch (co.wait)
                {
                    case NextFrame n when frame <= n.frame: return;
                    case WaitForSeconds w when Now < w.resumeAt - 1e-6 || frame == w.frame: return;
                    case WaitUntil u when !Check(co, u): return;
                    case Coroutine other when !other.done: return;
                }
                if (co.done) return;
                co.wait = null;
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                switch (top.Current)
                {
                    case null: co.wait = new NextFrame { frame = frame }; break;
                    case WaitForSeconds w: w.resumeAt = Now + w.seconds; w.frame = frame; co.wait = w; break;
                    case IEnumerator nested: co.stack.Push(nested); break;
                    // Any other yielded value, such as a number, matches no wait case, so the
                    // coroutine resumes at once in the same frame here, whereas Unity waits one
                    // frame for it.
                    default: co.wait = top.Current; break;
                }
            }
        }

        static bool Check(Coroutine co, WaitUntil u)
        {
            try { return u.predicate(); }
            catch (Exception e) { Report(e); co.done = true; return false; }
        }

        class NextFrame { public int frame; }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal double resumeAt;
        internal int frame;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
