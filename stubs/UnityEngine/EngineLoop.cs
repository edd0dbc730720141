// Stand-in for Unity's player loop: the host drives frames (Frame, RunUntil) and quits (Quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal int resumeFrame;
        internal float resumeTime;
        internal bool atEndOfFrame, done, stopped;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> doneCheck = () => true;
        public bool isDone { get { return doneCheck(); } }
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    /// <summary>The frame driver the host calls; it runs the engine callbacks in Unity's order.</summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Component> live = new List<Component>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static readonly List<Action> frameHooks = new List<Action>();
        static bool inEndOfFrame;

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (var b in Behaviours()) if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per Frame here, whatever deltaTime is; Unity runs it
            // zero or more times per frame on its fixed timestep.
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate");
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (var hook in frameHooks.ToArray()) hook();
            RunCoroutines(false);
            foreach (var b in Behaviours()) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            inEndOfFrame = true;
            RunCoroutines(true);
            inEndOfFrame = false;
            float now = Time.time;
            foreach (var o in pendingDestroy.ToArray())
                if (o.destroyAt <= now) { pendingDestroy.Remove(o); DestroyNow(o); }
            Input.EndFrame();
        }

        /// <summary>Runs frames until the condition holds; false when maxFrames pass first.</summary>
        public static bool RunUntil(Func<bool> condition, float deltaTime = 0.02f, int maxFrames = 500)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                Frame(deltaTime);
                System.Threading.Thread.Sleep(1);
            }
            return condition();
        }

        /// <summary>Quits the application: OnApplicationQuit reaches every live component.</summary>
        public static void Quit()
        {
            foreach (var c in live.ToArray()) if (!c.destroyed) Call(c, "OnApplicationQuit");
        }

        static IEnumerable<Behaviour> Behaviours() { return live.OfType<Behaviour>().Where(b => !b.destroyed).ToArray(); }
        internal static IEnumerable<Component> AllComponents() { return live.Where(c => !c.destroyed).ToArray(); }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            methods[key] = m;
            return m;
        }

        static void Call(Component c, string name)
        {
            var m = FindMethod(c.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Register(Component c)
        {
            live.Add(c);
            SyncState(c);
        }

        internal static void SyncTree(GameObject go)
        {
            foreach (var c in go.components.ToArray()) SyncState(c);
            foreach (var child in go.transform.children.ToArray()) SyncTree(child.gameObject);
        }

        /// <summary>Calls Awake, OnEnable or OnDisable so a behaviour matches its object's active state.</summary>
        internal static void SyncState(Component c)
        {
            if (!(c is Behaviour b) || b.destroyed || b.owner == null || !live.Contains(b)) return;
            if (!b.awoken && b.owner.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
            bool shouldEnable = b.awoken && b.isActiveAndEnabled && !b.destroyed;
            if (shouldEnable && !b.enableCalled) { b.enableCalled = true; Call(b, "OnEnable"); }
            else if (!shouldEnable && b.enableCalled) { b.enableCalled = false; Call(b, "OnDisable"); }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            obj.destroyAt = Time.time + t;
            if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyComponent(c);
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                roots.Remove(go);
                go.destroyed = true;
                go.transform.destroyed = true;
            }
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Transform) return;
            if (c is Behaviour b)
            {
                if (b.enableCalled) { b.enableCalled = false; Call(b, "OnDisable"); }
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.destroyed = true;
            c.owner?.components.Remove(c);
            live.Remove(c);
            foreach (var co in coroutines) if (co.owner == c) co.stopped = true;
        }

        /// <summary>Leaves only the roots kept by DontDestroyOnLoad, as a scene load does.</summary>
        internal static void UnloadScene()
        {
            foreach (var go in roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines) if (co.owner == owner) co.stopped = true;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.stopped) continue;
                if (co.owner == null || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.stopped = true; continue; }
                if (co.atEndOfFrame != endOfFrame || !Ready(co)) continue;
                Step(co);
            }
            coroutines.RemoveAll(c => c.done || c.stopped);
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case null: return Time.frameCount >= co.resumeFrame;
                case WaitForSeconds _: return Time.time >= co.resumeTime;
                case WaitForEndOfFrame _: return true;
                case Coroutine inner: return inner.done || inner.stopped;
                case AsyncOperation op: return op.isDone;
                default: return Time.frameCount >= co.resumeFrame;
            }
        }

        static void Step(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.stopped) return;
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                co.atEndOfFrame = false;
                co.waitFor = y;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                if (y is WaitForEndOfFrame)
                {
                    co.atEndOfFrame = true;
                    if (inEndOfFrame) { co.waitFor = null; co.atEndOfFrame = false; co.resumeFrame = Time.frameCount + 1; }
                }
                co.resumeFrame = Time.frameCount + 1;
                return;
            }
            co.done = true;
            foreach (var waiter in coroutines.ToArray())
                if (waiter.waitFor == co && !waiter.done && !waiter.stopped) Step(waiter);
        }
    }
}
