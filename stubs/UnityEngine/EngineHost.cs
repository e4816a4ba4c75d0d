// Stand-in for the Unity engine's player loop, scene loading and object store. This is the part
// a Unity host runs: Play and the tests drive it through Step and Run, register the scenes by build
// index, the Resources assets, and feed the keys and touches.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const int AssetScene = -3, DontDestroyScene = -2;
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeCall> invokes = new List<InvokeCall>();
        static readonly List<KeyValuePair<float, Object>> timedDestroys = new List<KeyValuePair<float, Object>>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static readonly Queue<KeyValuePair<int, AsyncOperation>> loads = new Queue<KeyValuePair<int, AsyncOperation>>();
        static int activeScene = -1, deferDepth, assetDepth;

        /// <summary>Runs once a frame after the coroutines: the tween and timer libraries hook in here.</summary>
        public static event Action FrameUpdate;

        /// <summary>Runs when the host resets the world: the libraries drop their tweens and timers.</summary>
        public static event Action WorldReset;

        /// <summary>Exceptions thrown by scripts: logged as Unity does, and kept for the tests.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Seconds a scene load takes before its progress reaches 0.9.</summary>
        public static float SceneLoadTime = 0.5f;

        public static bool QuitRequested;

        class InvokeCall { public MonoBehaviour owner; public string method; public float at, repeat; }

        // ---- the host's part -------------------------------------------------------------

        /// <summary>Destroys every object (OnDisable/OnDestroy run) and starts the clock again.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear(); behaviours.Clear(); startQueue.Clear(); coroutines.Clear(); invokes.Clear();
            timedDestroys.Clear(); pendingDestroys.Clear(); scenes.Clear(); resources.Clear(); loads.Clear();
            Exceptions.Clear(); QuitRequested = false;
            WorldReset?.Invoke();
            activeScene = -1; deferDepth = 0; assetDepth = 0;
            Time.Reset();
            Input.Reset();
        }

        public static void RegisterScene(int buildIndex, string name, Action build) { scenes[buildIndex] = new KeyValuePair<string, Action>(name, build); }

        public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

        internal static Object LoadResource(string path) { Object o; return resources.TryGetValue(path, out o) ? o : null; }

        /// <summary>Builds an asset such as a prefab: its objects belong to no scene and get no messages until instantiated.</summary>
        public static T Asset<T>(Func<T> build)
        {
            assetDepth++; deferDepth++;
            try { return build(); }
            finally { assetDepth--; deferDepth--; }
        }

        /// <summary>Loads a scene at once, as the player does at start with build index 0.</summary>
        public static void LoadSceneNow(int buildIndex) { ActivateScene(buildIndex); }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step(FrameTime);
        }

        public static void Step(float dt)
        {
            Time.Advance(dt);
            foreach (var d in timedDestroys.Where(d => d.Key <= Time.time).ToList())
            {
                timedDestroys.Remove(d);
                pendingDestroys.Add(d.Value);
            }
            RunStarts();
            // Physics is stepped exactly once per Step call here, whatever dt is. Unity instead
            // runs its fixed steps by Time.fixedDeltaTime, zero or more times a frame.
            Physics2D.Step();
            foreach (var b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "Update");
            ResumeCoroutines(false);
            RunInvokes();
            FrameUpdate?.Invoke();
            foreach (var b in behaviours.ToArray()) if (b.started && b.isActiveAndEnabled && !b.destroyed) Send(b, "LateUpdate");
            ResumeCoroutines(true);
            foreach (var o in pendingDestroys.ToArray()) if (!o.destroyed) DestroyNow(o);
            pendingDestroys.Clear();
            StepLoads(dt);
            Input.EndFrame();
        }

        // ---- objects and their messages ---------------------------------------------------

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed).ToArray(); }

        internal static void Created(GameObject go)
        {
            go.sceneHandle = assetDepth > 0 ? AssetScene : activeScene;
            if (assetDepth == 0) objects.Add(go);
        }

        internal static void MoveToDontDestroy(GameObject root) { SetScene(root, DontDestroyScene); }

        internal static void Reparented(GameObject go, GameObject parent)
        {
            if (go.sceneHandle == AssetScene && parent.sceneHandle != AssetScene) Register(go);
            SetScene(go, parent.sceneHandle);
        }

        static void Register(GameObject go)
        {
            objects.Add(go);
            foreach (Transform c in go.transform) Register(c.gameObject);
        }

        static void SetScene(GameObject go, int handle)
        {
            go.sceneHandle = handle;
            foreach (Transform c in go.transform) SetScene(c.gameObject, handle);
        }

        internal static void ComponentAdded(Component c)
        {
            var b = c as MonoBehaviour;
            if (b == null) return;
            behaviours.Add(b);
            if (deferDepth == 0 && c.gameObject.activeInHierarchy) Activate(b);
        }

        internal static void EnabledChanged(Behaviour c)
        {
            var b = c as MonoBehaviour;
            if (b == null || deferDepth > 0 || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Activate(b);
            else if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
        }

        internal static void HierarchyActivation(GameObject go, bool activating)
        {
            if (deferDepth > 0) return;
            if (activating) ActivateTree(go);
            else DeactivateTree(go);
        }

        static void ActivateTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) if (!b.destroyed && b.gameObject == go) Activate(b);
            foreach (var child in go.transform.children.ToArray()) ActivateTree(child.gameObject);
        }

        static void DeactivateTree(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                StopCoroutines(b, c => true);
                if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
            }
            foreach (var child in go.transform.children.ToArray()) if (child.gameObject.active) DeactivateTree(child.gameObject);
        }

        static void Activate(MonoBehaviour b)
        {
            if (!b.gameObject.activeInHierarchy) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.destroyed || !b.isActiveAndEnabled || b.enableCalled) return;
            b.enableCalled = true;
            Send(b, "OnEnable");
            if (!b.started && !startQueue.Contains(b)) startQueue.Add(b);
        }

        static void RunStarts()
        {
            while (startQueue.Count > 0)
            {
                var list = startQueue.ToArray();
                startQueue.Clear();
                foreach (var b in list)
                {
                    if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    var result = Send(b, "Start");
                    if (result is IEnumerator e) StartCoroutine(b, e, "Start");
                }
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            string key = type.FullName + ":" + name + ":" + args;
            MethodInfo m;
            if (methodCache.TryGetValue(key, out m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethod);
            methodCache[key] = m;
            return m;
        }

        /// <summary>Calls a message by name, as Unity does, if the script has it.</summary>
        public static object Send(MonoBehaviour b, string message, params object[] args)
        {
            var m = FindMethod(b.GetType(), message, args.Length);
            if (m == null) return null;
            try { return m.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (t > 0f) timedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else if (!pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            var go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy && go.sceneHandle != AssetScene) DeactivateTree(go);
                DestroyTree(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                return;
            }
            var c = obj as Component;
            if (c != null)
            {
                var b = c as MonoBehaviour;
                if (b != null)
                {
                    StopCoroutines(b, x => true);
                    CancelInvoke(b, null);
                    if (b.enableCalled) { b.enableCalled = false; Send(b, "OnDisable"); }
                    if (b.awoken) Send(b, "OnDestroy");
                    behaviours.Remove(b);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var child in go.transform.children.ToArray()) DestroyTree(child.gameObject);
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                CancelInvoke(b, null);
                StopCoroutines(b, x => true);
                if (b.awoken) Send(b, "OnDestroy");
                behaviours.Remove(b);
            }
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        // ---- Instantiate ------------------------------------------------------------------

        internal static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            if (srcGo == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, map, 0);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            deferDepth++;
            GameObject root;
            try
            {
                var pairs = new List<KeyValuePair<Component, Component>>();
                root = CloneTree(srcGo, map, pairs);
                foreach (var p in pairs) CopyFields(p.Key, p.Value, map, 0);
                root.name = srcGo.name + "(Clone)";
                if (parent != null)
                {
                    root.transform.SetParent(parent, worldStays);
                }
                if (position.HasValue)
                {
                    root.transform.position = position.Value;
                    root.transform.rotation = rotation.Value;
                }
            }
            finally { deferDepth--; }
            ActivateTree(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var go = src.transform is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.active = src.active;
            map[src] = go;
            map[src.transform] = go.transform;
            pairs.Add(new KeyValuePair<Component, Component>(src.transform, go.transform));
            foreach (var c in src.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = go;
                go.components.Add(cc);
                map[c] = cc;
                pairs.Add(new KeyValuePair<Component, Component>(c, cc));
                ComponentAdded(cc);
            }
            foreach (var child in src.transform.children)
            {
                var cg = CloneTree(child.gameObject, map, pairs);
                cg.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static readonly object Skip = new object();

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    var v = CopyValue(f.GetValue(src), map, depth);
                    if (v != Skip) f.SetValue(dst, v);
                }
            }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            var o = v as Object;
            if (!ReferenceEquals(o, null)) { Object r; return map.TryGetValue(o, out r) ? r : o; }
            var type = v.GetType();
            if (type.IsValueType || v is string) return v;
            if (v is Delegate || depth > 8) return Skip;
            if (v is Array a)
            {
                var na = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) { var e = CopyValue(a.GetValue(i), map, depth + 1); na.SetValue(e == Skip ? null : e, i); }
                return na;
            }
            if (v is IList list && type.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in list) { var e = CopyValue(item, map, depth + 1); nl.Add(e == Skip ? null : e); }
                return nl;
            }
            // Dictionaries are copied into the clone here. Unity's serializer leaves Dictionary
            // fields out, so a clone made in Unity keeps only what its own initializers put there.
            if (v is IDictionary dict && type.IsGenericType)
            {
                var nd = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in dict) { var ev = CopyValue(e.Value, map, depth + 1); nd[e.Key] = ev == Skip ? null : ev; }
                return nd;
            }
            if (!type.IsSerializable || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return Skip;
            var copy = Activator.CreateInstance(type, true);
            CopyFields(v, copy, map, depth + 1);
            return copy;
        }

        // ---- coroutines and invokes ---------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            var c = new Coroutine { owner = owner, methodName = methodName, first = routine };
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return c;
            }
            c.stack.Push(routine);
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines.Where(c => c.owner == (object)owner && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); Finish(c); return; }
                if (c.done) return;
                if (!moved)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitFor = y;
                c.readyFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
        }

        static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

        static bool Ready(Coroutine c, bool endOfFrame)
        {
            var w = c.waitFor;
            if (w is WaitForEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            if (Time.frameCount < c.readyFrame) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine other) return other.done;
            if (w is AsyncOperation op) return op.isDone;
            // Any other yield value, including WaitForFixedUpdate, resumes on the next frame after
            // Update in this stub. Unity resumes WaitForFixedUpdate right after the physics step
            // instead.
            return true;
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && Ready(c, endOfFrame)) Advance(c);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new InvokeCall { owner = owner, method = method, at = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (i.repeat > 0f) i.at += i.repeat; else invokes.Remove(i);
                // A method name the script lacks is skipped silently here, because Send returns
                // null. Unity logs an error when an invoked method can't be called.
                if (!i.owner.destroyed) Send(i.owner, i.method);
            }
        }

        // ---- scenes -------------------------------------------------------------------------

        internal static Scene ActiveScene()
        {
            KeyValuePair<string, Action> s;
            return new Scene(activeScene, scenes.TryGetValue(activeScene, out s) ? s.Key : "");
        }

        internal static int SceneIndex(string name)
        {
            foreach (var s in scenes) if (s.Value.Key == name) return s.Key;
            throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
        }

        internal static AsyncOperation QueueLoad(int index, bool immediate)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
            var op = new AsyncOperation();
            if (immediate) op.progress = 0.9f;
            loads.Enqueue(new KeyValuePair<int, AsyncOperation>(index, op));
            return op;
        }

        static void StepLoads(float dt)
        {
            if (loads.Count == 0) return;
            var load = loads.Peek();
            var op = load.Value;
            if (op.progress < 0.9f) op.progress = Mathf.Min(0.9f, op.progress + 0.9f * dt / Mathf.Max(SceneLoadTime, 1e-4f));
            if (op.progress >= 0.9f && op.allowSceneActivation)
            {
                loads.Dequeue();
                ActivateScene(load.Key);
                op.Complete();
            }
        }

        static void ActivateScene(int index)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && g.sceneHandle != DontDestroyScene).ToList()) DestroyNow(go);
            activeScene = index;
            Console.WriteLine("[scene] loaded " + index + " " + scenes[index].Key);
            deferDepth++;
            try { scenes[index].Value(); }
            finally { deferDepth--; }
            foreach (var go in objects.Where(g => g.sceneHandle == index && g.transform.parent == null).ToList()) ActivateTree(go);
        }
    }
}
