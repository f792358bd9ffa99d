// Stand-in for the Unity engine's player loop and object bookkeeping (UnityEngine); not the engine.
// Internal: the objects alive, script messages by reflection, the frame loop (Start, Update,
// coroutines, LateUpdate, end-of-frame, destruction), Instantiate, Destroy and scene loading.
// The start program drives it through EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        private static readonly object Sync = new object();
        private static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> DestroyQueue = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, Action> SceneBuilders = new Dictionary<string, Action>();
        private static readonly List<LoadRequest> LoadRequests = new List<LoadRequest>();
        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> MessageCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        // Called once a frame after the scripts' Update (HOTween's tweens).
        private static readonly List<Action> FrameHooks = new List<Action>();

        internal static void AddFrameHook(Action hook)
        {
            lock (Sync) FrameHooks.Add(hook);
        }

        internal static readonly Stopwatch Clock = Stopwatch.StartNew();
        private static double s_lastFrameClock;

        internal static string loadedLevelName = "";
        internal static bool quitRequested;
        internal static bool hasQuit;

        private sealed class LoadRequest
        {
            internal string name;
            internal bool additive;
            internal AsyncOperation operation;
        }

        private struct Pending
        {
            internal Component component;
            internal int depth;
        }

        private static readonly List<Pending> PendingInit = new List<Pending>();
        private static int s_batchDepth;
        private static int s_fillDepth;

        // Blank placeholders are made for components added at depth 0 and 1, not deeper.
        private const int MaxPlaceholderDepth = 2;

        // ---------------------------------------------------------------- registry

        internal static void Register(GameObject go)
        {
            lock (Sync) Objects.Add(go);
        }

        internal static GameObject[] AllObjects()
        {
            lock (Sync)
            {
                Objects.RemoveAll(o => o.destroyed);
                return Objects.ToArray();
            }
        }

        internal static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var go in AllObjects())
                {
                    if (go.transform.m_parent != null || go.name != parts[0] || !go.activeInHierarchy) continue;
                    if (parts.Length == 1) return go;
                    var t = go.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var go in AllObjects())
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        // The newest active object with this name (what is on top for a click).
        internal static GameObject FindNewest(string name)
        {
            var all = AllObjects();
            for (int i = all.Length - 1; i >= 0; i--)
                if (all[i].name == name && all[i].activeInHierarchy) return all[i];
            return null;
        }

        internal static Object FindObjectOfType(Type type)
        {
            foreach (var go in AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            }
            return null;
        }

        internal static List<T> FindActive<T>() where T : Component
        {
            var list = new List<T>();
            foreach (var go in AllObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    if (c.destroyed || !(c is T t)) continue;
                    if (c is Behaviour b && !b.enabledValue) continue;
                    list.Add(t);
                }
            }
            return list;
        }

        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        internal static Type FindTypeByName(string name)
        {
            lock (TypeCache)
            {
                if (TypeCache.TryGetValue(name, out var cached)) return cached;
                Type found = null;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try { types = asm.GetTypes(); }
                    catch (ReflectionTypeLoadException e) { types = e.Types; }
                    foreach (var t in types)
                    {
                        if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
                        {
                            found = t;
                            break;
                        }
                    }
                    if (found != null) break;
                }
                TypeCache[name] = found;
                return found;
            }
        }

        // ---------------------------------------------------------------- messages

        // The script's method of that name and parameter count, public or not, most derived first.
        internal static MethodInfo FindMessage(Type type, string name, int argc)
        {
            string key = name + "/" + argc;
            lock (MessageCache)
            {
                if (!MessageCache.TryGetValue(type, out var byName))
                    MessageCache[type] = byName = new Dictionary<string, MethodInfo>();
                if (byName.TryGetValue(key, out var cached)) return cached;
                MethodInfo found = null;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == argc)
                        {
                            found = m;
                            break;
                        }
                    }
                    if (found != null) break;
                }
                byName[key] = found;
                return found;
            }
        }

        // Calls the message if the script has it; an exception is logged, as the engine does.
        internal static object Send(Component target, string message, params object[] args)
        {
            int argc = args == null ? 0 : args.Length;
            var m = FindMessage(target.GetType(), message, argc);
            if (m == null && argc > 0)
            {
                m = FindMessage(target.GetType(), message, 0);
                args = null;
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(target, argc == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
            return null;
        }

        // Sends a message to every live script on the object (SendMessage).
        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (var c in go.components.ToArray())
                if (!c.destroyed && c is MonoBehaviour) Send(c, message, args);
        }

        // ---------------------------------------------------------------- life cycle

        internal static void BeginBatch() { s_batchDepth++; }

        internal static void EndBatch()
        {
            s_batchDepth--;
            if (s_batchDepth == 0) Flush();
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (go == null || go.destroyed) throw new InvalidOperationException("The object you want to add a component to has been destroyed.");
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.ContainsGenericParameters)
            {
                Debug.LogError("AddComponent: " + type + " is not a component type that can be added");
                return null;
            }
            if (type == typeof(Transform)) return go.transform;
            BeginBatch();
            try
            {
                foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                {
                    var rt = req.requiredType;
                    if (rt != null && rt != type && !rt.IsAbstract && go.GetComponent(rt) == null) AddComponent(go, rt);
                }
                Component c;
                try
                {
                    c = (Component)Activator.CreateInstance(type, true);
                }
                catch (Exception e)
                {
                    Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e);
                    return null;
                }
                Attach(go, c);
                return c;
            }
            finally
            {
                EndBatch();
            }
        }

        private static void Attach(GameObject go, Component c)
        {
            c.m_gameObject = go;
            c.pendingInit = true;
            go.components.Add(c);
            var mb = c as MonoBehaviour;
            lock (Sync)
            {
                if (mb != null) Behaviours.Add(mb);
                PendingInit.Add(new Pending { component = c, depth = s_fillDepth });
            }
        }

        // Fills the blank placeholders of what was added, then sends Awake and OnEnable to the
        // scripts on active objects (deeper placeholders first, then in the order added).
        private static void Flush()
        {
            var batch = new List<Pending>();
            s_batchDepth++;
            try
            {
                for (int i = 0; i < PendingInit.Count; i++)
                {
                    var p = PendingInit[i];
                    batch.Add(p);
                    if (p.component.destroyed) continue;
                    int saved = s_fillDepth;
                    s_fillDepth = p.depth + 1;
                    try
                    {
                        Placeholders.Fill(p.component, p.depth < MaxPlaceholderDepth);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    finally
                    {
                        s_fillDepth = saved;
                    }
                }
                PendingInit.Clear();
            }
            finally
            {
                s_batchDepth--;
            }
            foreach (var p in batch) p.component.pendingInit = false;
            var ordered = new List<Pending>(batch);
            // stable sort: deeper first
            var index = new Dictionary<Component, int>();
            for (int i = 0; i < batch.Count; i++) index[batch[i].component] = i;
            ordered.Sort((a, b) => a.depth != b.depth ? b.depth.CompareTo(a.depth) : index[a.component].CompareTo(index[b.component]));
            foreach (var p in ordered)
            {
                if (p.component is MonoBehaviour mb && !mb.destroyed && mb.m_gameObject.activeInHierarchy)
                    AwakeAndEnable(mb);
            }
        }

        private static void AwakeAndEnable(MonoBehaviour mb)
        {
            if (mb.pendingInit || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (!mb.destroyed && mb.enabledValue && !mb.enableNotified && mb.m_gameObject.activeInHierarchy)
            {
                mb.enableNotified = true;
                Send(mb, "OnEnable");
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (!mb.enableNotified) return;
            mb.enableNotified = false;
            Send(mb, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || mb.destroyed || mb.pendingInit || !mb.m_gameObject.activeInHierarchy) return;
            if (mb.enabledValue) AwakeAndEnable(mb);
            else Disable(mb);
        }

        private static List<GameObject> Subtree(GameObject go)
        {
            var list = new List<GameObject>();
            var stack = new Stack<Transform>();
            stack.Push(go.transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                list.Add(t.m_gameObject);
                for (int i = t.m_children.Count - 1; i >= 0; i--) stack.Push(t.m_children[i]);
            }
            return list;
        }

        // Runs a change of activity or parent and sends OnEnable/OnDisable (and a first Awake)
        // to the objects whose activity in the hierarchy changed.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var objects = Subtree(go);
            var was = new bool[objects.Count];
            for (int i = 0; i < objects.Count; i++) was[i] = objects[i].activeInHierarchy;
            change();
            for (int i = 0; i < objects.Count; i++)
            {
                var g = objects[i];
                bool now = g.activeInHierarchy;
                if (now == was[i]) continue;
                foreach (var c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (now) AwakeAndEnable(mb);
                    else
                    {
                        Disable(mb);
                        StopCoroutines(mb, null);
                    }
                }
            }
        }

        // ---------------------------------------------------------------- destruction

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            lock (Sync) DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                Disable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
                StopCoroutines(mb, null);
            }
            c.destroyed = true;
            c.m_gameObject.components.Remove(c);
        }

        private static void DestroyGameObject(GameObject go)
        {
            var objects = Subtree(go);
            foreach (var g in objects)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) Disable(mb);
            foreach (var g in objects)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken) Send(mb, "OnDestroy");
            foreach (var g in objects)
            {
                foreach (var c in g.components.ToArray())
                {
                    if (c is MonoBehaviour mb) StopCoroutines(mb, null);
                    c.destroyed = true;
                }
                g.destroyed = true;
            }
            var parent = go.transform.m_parent;
            if (parent != null) parent.m_children.Remove(go.transform);
        }

        private static void ProcessDestroyQueue()
        {
            List<Object> due = new List<Object>();
            lock (Sync)
            {
                float now = Time.time;
                for (int i = 0; i < DestroyQueue.Count; i++)
                {
                    if (DestroyQueue[i].Value <= now)
                    {
                        due.Add(DestroyQueue[i].Key);
                        DestroyQueue.RemoveAt(i);
                        i--;
                    }
                }
            }
            foreach (var o in due) DestroyNow(o);
        }

        // ---------------------------------------------------------------- instantiate

        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is GameObject go) return CloneGameObject(go, position, rotation, out _);
            if (original is Component c)
            {
                CloneGameObject(c.m_gameObject, position, rotation, out var map);
                return (Object)map[c];
            }
            return original.CloneAsset();
        }

        private static GameObject CloneGameObject(GameObject source, Vector3? position, Quaternion? rotation, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            BeginBatch();
            try
            {
                var root = CloneTree(source, null, map);
                root.name = source.name + "(Clone)";
                root.transform.m_localPosition = position ?? source.transform.position;
                root.transform.m_localRotation = rotation ?? source.transform.rotation;
                var pairs = new List<KeyValuePair<Component, Component>>();
                foreach (var src in Subtree(source))
                {
                    if (!map.TryGetValue(src, out var dstObject)) continue;
                    var dst = (GameObject)dstObject;
                    foreach (var sc in src.components.ToArray())
                    {
                        if (sc is Transform || sc.destroyed) continue;
                        var dc = (Component)Activator.CreateInstance(sc.GetType(), true);
                        map[sc] = dc;
                        pairs.Add(new KeyValuePair<Component, Component>(sc, dc));
                        Attach(dst, dc);
                    }
                }
                foreach (var pair in pairs)
                {
                    Placeholders.CopySerializedFields(pair.Key, pair.Value, map);
                    if (pair.Key is Behaviour sb) ((Behaviour)pair.Value).enabledValue = sb.enabledValue;
                }
                return root;
            }
            finally
            {
                EndBatch();
            }
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name);
            dst.activeSelfValue = src.activeSelfValue;
            dst.layer = src.layer;
            dst.tag = src.tag;
            dst.isPlaceholder = src.isPlaceholder;
            map[src] = dst;
            map[src.transform] = dst.transform;
            var st = src.transform;
            var dt = dst.transform;
            dt.m_localPosition = st.m_localPosition;
            dt.m_localRotation = st.m_localRotation;
            dt.m_localScale = st.m_localScale;
            if (parent != null)
            {
                dt.m_parent = parent;
                parent.m_children.Add(dt);
            }
            foreach (var child in st.m_children.ToArray())
                if (!child.destroyed) CloneTree(child.m_gameObject, dt, map);
            return dst;
        }

        // ---------------------------------------------------------------- coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null");
                return null;
            }
            if (owner.destroyed || !owner.m_gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            lock (Sync) Coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            lock (Sync)
            {
                foreach (var co in Coroutines)
                    if (ReferenceEquals(co.owner, owner) && (methodName == null || co.methodName == methodName)) co.done = true;
            }
        }

        // Runs the routine to its next yield and notes what it waits for.
        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                bool moved;
                co.wait = Coroutine.Wait.Running;
                try
                {
                    moved = co.routine.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    co.done = true;
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.done = true;
                    // the coroutine that yielded this one goes on at once
                    var waiter = co.waiter;
                    if (waiter != null && !waiter.done && waiter.wait == Coroutine.Wait.Child && ReferenceEquals(waiter.child, co))
                        Advance(waiter);
                    return;
                }
                co.yieldFrame = Time.frameCount;
                object current = co.routine.Current;
                switch (current)
                {
                    case null:
                        co.wait = Coroutine.Wait.NextFrame;
                        return;
                    case WaitForSeconds w:
                        co.wait = Coroutine.Wait.Seconds;
                        co.resumeTime = Time.time + w.seconds;
                        return;
                    case WaitForEndOfFrame _:
                        co.wait = Coroutine.Wait.EndOfFrame;
                        return;
                    case WaitForFixedUpdate _:
                        co.wait = Coroutine.Wait.Fixed;
                        return;
                    case Coroutine child:
                        if (child.done) continue;
                        co.child = child;
                        child.waiter = co;
                        co.wait = Coroutine.Wait.Child;
                        return;
                    case IEnumerator nested:
                        var started = StartCoroutine(co.owner, nested, null);
                        if (started == null || started.done) continue;
                        co.child = started;
                        started.waiter = co;
                        co.wait = Coroutine.Wait.Child;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.operation = op;
                        co.wait = Coroutine.Wait.Async;
                        return;
                    default:
                        co.wait = Coroutine.Wait.NextFrame;
                        return;
                }
            }
        }

        private static void ResumeCoroutines(Func<Coroutine, bool> ready)
        {
            Coroutine[] snapshot;
            lock (Sync) snapshot = Coroutines.ToArray();
            foreach (var co in snapshot)
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.m_gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.wait != Coroutine.Wait.Running && ready(co)) Advance(co);
            }
            lock (Sync) Coroutines.RemoveAll(c => c.done);
        }

        // ---------------------------------------------------------------- scenes

        internal static void RegisterScene(string name, Action builder)
        {
            lock (Sync) SceneBuilders[name] = builder;
        }

        internal static AsyncOperation RequestLoad(string name, bool additive)
        {
            var op = new AsyncOperation();
            lock (Sync) LoadRequests.Add(new LoadRequest { name = name, additive = additive, operation = op });
            return op;
        }

        private static void ProcessLoads()
        {
            while (true)
            {
                LoadRequest next;
                lock (Sync)
                {
                    if (LoadRequests.Count == 0) return;
                    next = LoadRequests[0];
                    if (!next.operation.allowSceneActivation) return;
                    LoadRequests.RemoveAt(0);
                }
                LoadNow(next.name, next.additive);
                next.operation.isDoneValue = true;
            }
        }

        // Unloads the scene's root objects (unless additive; DontDestroyOnLoad ones stay) and runs
        // the builder registered under that name.
        internal static void LoadNow(string name, bool additive)
        {
            Action builder;
            lock (Sync) SceneBuilders.TryGetValue(name ?? "", out builder);
            if (builder == null)
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been registered by the start.");
                return;
            }
            Debug.Log("Loading scene " + name + (additive ? " (additive)" : ""));
            if (!additive)
            {
                foreach (var go in AllObjects())
                {
                    if (go.destroyed || go.transform.m_parent != null || go.dontDestroyOnLoad || go.isAsset) continue;
                    DestroyNow(go);
                }
                loadedLevelName = name;
            }
            BeginBatch();
            try
            {
                builder();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                EndBatch();
            }
        }

        // ---------------------------------------------------------------- frame

        private static MonoBehaviour[] LiveBehaviours()
        {
            lock (Sync)
            {
                Behaviours.RemoveAll(b => b.destroyed);
                return Behaviours.ToArray();
            }
        }

        // One frame. False once the application has quit.
        internal static bool Step()
        {
            if (hasQuit) return false;
            double now = Clock.Elapsed.TotalSeconds;
            float unscaled = (float)(now - s_lastFrameClock);
            s_lastFrameClock = now;
            Time.BeginFrame(Math.Min(unscaled, Time.maximumDeltaTime));
            Input.BeginFrame();

            ProcessLoads();

            foreach (var mb in LiveBehaviours())
            {
                if (mb.started || !mb.awoken || !mb.enableNotified || mb.destroyed) continue;
                mb.started = true;
                var result = Send(mb, "Start");
                if (result is IEnumerator routine && !mb.destroyed) StartCoroutine(mb, routine, null);
            }

            int frame = Time.frameCount;
            // This loop sends no FixedUpdate and keeps no fixed timestep. A coroutine that yielded
            // WaitForFixedUpdate resumes only here, once, at the start of the next frame and
            // before Update. Unity instead resumes it after the FixedUpdate calls of a physics
            // step, and a frame can run zero or several such steps.
            ResumeCoroutines(co => co.wait == Coroutine.Wait.Fixed && co.yieldFrame < frame);

            // Of the per-frame script messages, this loop sends only Start, Update and LateUpdate.
            // Unlike Unity, it sends no OnGUI and no rendering messages.
            RunMessage("Update");

            ResumeCoroutines(co =>
            {
                switch (co.wait)
                {
                    case Coroutine.Wait.NextFrame: return co.yieldFrame < frame;
                    case Coroutine.Wait.Seconds: return co.yieldFrame < frame && Time.time >= co.resumeTime;
                    case Coroutine.Wait.Child: return co.child == null || co.child.done;
                    case Coroutine.Wait.Async: return co.operation == null || co.operation.isDone;
                    default: return false;
                }
            });

            Action[] hooks;
            lock (Sync) hooks = FrameHooks.ToArray();
            foreach (var hook in hooks)
            {
                try { hook(); }
                catch (Exception e) { Debug.LogException(e); }
            }

            RunMessage("LateUpdate");

            // Objects that ScheduleDestroy queued with no delay during this frame are still alive
            // when these coroutines resume, because the destroy queue is processed only after this
            // step. In Unity, destruction after the Update loop happens before rendering, so those
            // objects are already gone when WaitForEndOfFrame returns.
            ResumeCoroutines(co => co.wait == Coroutine.Wait.EndOfFrame);

            ProcessDestroyQueue();

            if (quitRequested) Quit();
            return !hasQuit;
        }

        private static void RunMessage(string message)
        {
            foreach (var mb in LiveBehaviours())
            {
                if (!mb.started || !mb.enableNotified || mb.destroyed) continue;
                if (FindMessage(mb.GetType(), message, 0) == null) continue;
                Send(mb, message);
            }
        }

        // OnApplicationQuit to every script, then every object is destroyed.
        internal static void Quit()
        {
            if (hasQuit) return;
            quitRequested = true;
            foreach (var mb in LiveBehaviours())
                if (mb.awoken && !mb.destroyed) Send(mb, "OnApplicationQuit");
            foreach (var go in AllObjects())
                if (!go.destroyed && go.transform.m_parent == null) DestroyNow(go);
            PlayerPrefs.Save();
            hasQuit = true;
        }
    }
}
