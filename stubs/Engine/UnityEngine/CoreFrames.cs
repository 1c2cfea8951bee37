// Stand-in for UnityEngine's player loop, Time, coroutines, yield instructions and Resources (engine not
// available here). The Player and the tests drive the frames; time is simulated, a fixed step a frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The frame loop: each Step advances simulated time by StepSeconds and runs one frame.</summary>
    public static class Frames
    {
        public const float StepSeconds = 0.05f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();

        /// <summary>Raised once a frame, after Update, coroutines and LateUpdate.</summary>
        public static event Action Tick;
        public static event Action Resetting;

        /// <summary>The scene's root objects, in creation order.</summary>
        public static IEnumerable<GameObject> Roots { get { return roots.Where(r => !r.destroyed).ToArray(); } }

        public static void Post(Action action) { posted.Enqueue(action); }

        public static void Run(int frames) { for (int i = 0; i < frames; i++) Step(); }

        public static void RunSeconds(float seconds) { Run(Mathf.CeilToInt(seconds / StepSeconds)); }

        public static void Step()
        {
            Time.frameCount++;
            Time.deltaTime = Time.unscaledDeltaTime = StepSeconds;
            Time.time += StepSeconds;
            Time.unscaledTime += StepSeconds;
            Time.realtimeSinceStartup += StepSeconds;
            while (posted.TryDequeue(out var action)) Guard(action);
            foreach (var b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in Live()) if (b.started) Send(b, "Update");
            RunCoroutines(false);
            foreach (var b in Live()) if (b.started) Send(b, "LateUpdate");
            Tick?.Invoke();
            RunCoroutines(true);
            foreach (var o in pendingDestroys.ToArray()) DestroyNow(o);
            pendingDestroys.Clear();
        }

        /// <summary>Empties the scene and the loop, for a fresh start.</summary>
        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (var go in roots.ToArray()) MarkDestroyed(go);
            roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroys.Clear();
            while (posted.TryDequeue(out _)) { }
            Resources.cache.Clear();
            Time.time = Time.unscaledTime = Time.realtimeSinceStartup = 0;
            Time.frameCount = 0;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform) MarkDestroyed(child.gameObject);
        }

        static MonoBehaviour[] Live() { return behaviours.Where(b => !b.destroyed && b.isActiveAndEnabled).ToArray(); }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray()) co.Resume(endOfFrame);
            coroutines.RemoveAll(co => co.done);
        }

        internal static GameObject Search(Func<GameObject, bool> match)
        {
            var stack = new Stack<GameObject>(roots.Where(r => !r.destroyed).Reverse());
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (match(go) && go.activeInHierarchy) return go;
                foreach (Transform child in go.transform) stack.Push(child.gameObject);
            }
            return null;
        }

        /// <summary>Runs the action; an exception is logged and the frame goes on, as in Unity.</summary>
        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Send(Component c, string message)
        {
            var type = c.GetType();
            var key = type.FullName + ":" + message;
            if (!messages.TryGetValue(key, out var method))
            {
                for (var t = type; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (!c.destroyed && (!(c is Behaviour b) || b.enabled)) Send(c, "OnEnable");
        }

        internal static void Activation(GameObject go, bool active)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c.destroyed || go.destroyed || go.activeInHierarchy != active) continue;
                if (active) Wake(c);
                else if (!(c is Behaviour b) || b.enabled) Send(c, "OnDisable");
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) Activation(child.gameObject, active);
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
            }
            else if (o is Component c) DestroyComponent(c);
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken)
            {
                if (c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled)) Send(c, "OnDisable");
                Send(c, "OnDestroy");
            }
            c.destroyed = true;
            if (c is MonoBehaviour mb) behaviours.Remove(mb);
            if (!(c is Transform)) c.gameObject.components.Remove(c);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Frames.StepSeconds;
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; } = Frames.StepSeconds;
        /// <summary>
        /// realtimeSinceStartup grows by the fixed step each frame in this stub, unlike Unity,
        /// where it follows the wall clock whatever the frame rate or timeScale.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        /// <summary>
        /// timeScale is stored but ignored in this stub: Step always adds the full step to
        /// Time.time and deltaTime, unlike Unity, where both scale with timeScale and stop at zero.
        /// </summary>
        public static float timeScale { get; set; } = 1f;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        bool isDoneValue;
        public float progress { get; set; }
        public event Action<AsyncOperation> completed;

        public bool isDone
        {
            get { return isDoneValue; }
            set
            {
                if (isDoneValue || !value) return;
                isDoneValue = true;
                progress = 1f;
                completed?.Invoke(this);
            }
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal bool done;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object waitingFor;
        float waitUntil;
        int advancedFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal void Resume(bool endOfFrame)
        {
            if (done) return;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
            bool atEnd = waitingFor is WaitForEndOfFrame;
            if (atEnd != endOfFrame || (!atEnd && advancedFrame == Time.frameCount) || !Ready()) return;
            try { Advance(); }
            catch (Exception e) { done = true; Debug.LogException(e); }
        }

        bool Ready()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time >= waitUntil - 1e-4f;
                case AsyncOperation op: return op.isDone;
                case Coroutine co: return co.done;
                case CustomYieldInstruction c: return !c.keepWaiting;
                default: return true;
            }
        }

        internal void Advance()
        {
            advancedFrame = Time.frameCount;
            waitingFor = null;
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                var current = top.Current;
                if (current is IEnumerator nested && !(current is CustomYieldInstruction)) { stack.Push(nested); continue; }
                waitingFor = current;
                if (current is WaitForSeconds w) waitUntil = Time.time + w.seconds;
                return;
            }
            done = true;
        }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class TextAsset : Object
    {
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
        /// <summary>
        /// In this stub, bytes are the text encoded again as UTF-8, so a binary file does not give
        /// its original bytes, unlike Unity, which returns the file's raw bytes.
        /// </summary>
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text ?? ""); } }
    }

    /// <summary>Text files under the output's Resources folder load for real; anything else is a blank placeholder.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type type)
        {
            var key = type.FullName + ":" + path;
            if (cache.TryGetValue(key, out var found)) return found;
            return cache[key] = Find(path, type);
        }

        static Object Find(string path, Type type)
        {
            var dir = Path.GetDirectoryName(Path.Combine(Root, path));
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (type == typeof(TextAsset) || (type == typeof(Object) && file != null))
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            if (typeof(Component).IsAssignableFrom(type))
                return ((GameObject)Load(path, typeof(GameObject))).GetComponent(type);
            // A GameObject, or an untyped load with no matching file, gives a new placeholder
            // object in this stub, even when nothing exists at the path, unlike Unity, which
            // returns null for a missing asset.
            if (type == typeof(GameObject) || type == typeof(Object))
                return GameObject.Placeholder(Path.GetFileName(path), null, true);
            // Any other asset type gives a blank instance named after the path in this stub,
            // whether or not a file exists, unlike Unity, which returns null when nothing is
            // found.
            var asset = (Object)Activator.CreateInstance(type, true);
            asset.name = Path.GetFileName(path);
            return asset;
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var request = new ResourceRequest { asset = Load<T>(path) };
            Frames.Post(() => request.isDone = true);
            return request;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class HideInInspector : Attribute { }

    public sealed class HeaderAttribute : PropertyAttribute
    {
        /// <summary>
        /// The header text is dropped in this stub, unlike Unity, which keeps it in the attribute's
        /// header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    public sealed class TooltipAttribute : PropertyAttribute
    {
        /// <summary>
        /// The tooltip text is dropped in this stub, unlike Unity, which keeps it in the
        /// attribute's tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type type) { m_Type0 = type; }
        public RequireComponent(Type type, Type type2) { m_Type0 = type; m_Type1 = type2; }
        public RequireComponent(Type type, Type type2, Type type3) { m_Type0 = type; m_Type1 = type2; m_Type2 = type3; }
    }
}
