// Stand-in for the Unity engine's player loop: lifecycle messages, deferred Destroy, Instantiate as a
// deep copy, coroutines, Invoke, scene loading by the builders the player registers, and a simulated
// clock. EngineHost itself is not a Unity API: it is the host side that the player and tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const int FramesPerSecond = 30;
        /// <summary>
        /// Each frame advances the clock by exactly this step, whatever real time passes, whereas
        /// Unity's frame time follows each frame's real duration.
        /// </summary>
        public const float DeltaTime = 1f / FramesPerSecond;
        public static long FrameCount { get; private set; }
        public static double Now => FrameCount / (double)FramesPerSecond;
        public static string ActiveScene { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every line printed by Debug.Log, the stand-ins and caught exceptions.</summary>
        public static readonly List<string> Printed = new List<string>();
        public static Action<string> Output = Console.WriteLine;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        private static object pendingScene;
        private static int suspended;
        private static readonly List<(Object obj, double at)> doomed = new List<(Object, double)>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static readonly Dictionary<Type, FieldInfo[]> serialized = new Dictionary<Type, FieldInfo[]>();
        private const double Epsilon = 1e-6;

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string name;
            public Coroutine handle;
            public long frame;
            public double at;
            public WWW www;
            public bool done;
        }

        // ---- host API ----

        public static void Print(string line)
        {
            Printed.Add(line);
            Output?.Invoke(line);
        }

        public static void RegisterScene(int buildIndex, string name, Action build) => scenes[buildIndex] = (name, build);

        public static void Mouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0f);

        /// <summary>The key reads as pressed during the next frame only.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>Takes a built object out of the scene: it is never updated, found or destroyed by a
        /// scene load, and Instantiate makes live copies of it.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            go.isPrefab = true;
            foreach (GameObject g in go.Subtree()) objects.Remove(g);
            return go;
        }

        public static IEnumerable<Component> ActiveComponents() => Live().SelectMany(g => g.components.ToArray());

        public static void Run(double seconds)
        {
            long frames = (long)Math.Round(seconds * FramesPerSecond);
            for (long i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            FrameCount++;
            StartPending();
            // Only Update runs each frame here: no FixedUpdate or LateUpdate is ever called,
            // unlike Unity's player loop.
            foreach (MonoBehaviour mb in LiveBehaviours<MonoBehaviour>())
                if (mb.live && mb.started) CallHook(mb, "Update");
            TickInvokes();
            TickRoutines();
            foreach (Animator animator in LiveBehaviours<Animator>())
                if (animator.live) animator.Advance(DeltaTime);
            DG.Tweening.DOTween.Tick(DeltaTime);
            foreach (var item in doomed.Where(d => d.at <= Now + Epsilon).ToList())
            {
                doomed.Remove(item);
                DestroyNow(item.obj);
            }
            keysDown.Clear();
            if (pendingScene != null)
            {
                object scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        /// <summary>Calls Start on every live behaviour that has not started yet, as Unity does at the
        /// top of a frame, before its Update and its input.</summary>
        public static void StartPending()
        {
            foreach (MonoBehaviour mb in LiveBehaviours<MonoBehaviour>())
                if (mb.live && !mb.started) { mb.started = true; CallHook(mb, "Start"); }
        }

        /// <summary>Destroys every scene object and builds the scene (build index or name) at once.</summary>
        public static void LoadScene(object scene)
        {
            var found = scenes.Where(s => scene is int i ? s.Key == i : s.Value.name == (string)scene).ToList();
            if (found.Count == 0)
            {
                Print("Scene '" + scene + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject root in Roots()) DestroyNow(root);
            ActiveScene = found[0].Value.name;
            suspended++;
            try { found[0].Value.build(); }
            catch (Exception e) { LogException(e); }
            finally { suspended--; }
            foreach (GameObject root in Roots()) Refresh(root);
        }

        /// <summary>Empties the scene, the clock and the log (tests start from here).</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots()) DestroyNow(root);
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            keysDown.Clear();
            Printed.Clear();
            DG.Tweening.DOTween.Tick(0f);
            pendingScene = null;
            ActiveScene = null;
            QuitRequested = false;
            FrameCount = 0;
        }

        // ---- engine internals ----

        internal static void RequestScene(object scene) => pendingScene = scene;

        internal static IEnumerable<GameObject> Live() => objects.ToArray().Where(g => !g.destroyed && g.InScene && g.activeInHierarchy);

        private static List<GameObject> Roots() => objects.Where(g => g.transform.parent == null).ToList();

        private static List<T> LiveBehaviours<T>() where T : Behaviour
            => Live().SelectMany(g => g.components.OfType<T>()).Where(b => b.live).ToList();

        internal static void LogException(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Print(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (" + where + ")"));
        }

        public static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { LogException(e); }
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethod);
            return methods[(type, name, parameters)] = found;
        }

        internal static void CallHook(MonoBehaviour mb, string hook)
        {
            MethodInfo method = FindMethod(mb.GetType(), hook, 0);
            if (method != null) Call(() => method.Invoke(mb, null));
        }

        /// <summary>Calls a method of the component by name, as SendMessage, Invoke and animation
        /// events do (only an event passes an argument, its value); false when it has none.</summary>
        internal static bool CallByName(MonoBehaviour mb, string name, AnimationEvent evt)
        {
            MethodInfo method = FindMethod(mb.GetType(), name, 0);
            object[] args = null;
            if (method == null && evt != null && (method = FindMethod(mb.GetType(), name, 1)) != null)
            {
                Type type = method.GetParameters()[0].ParameterType;
                args = new[] { type.IsEnum ? Enum.ToObject(type, evt.intParameter)
                    : type == typeof(int) ? evt.intParameter
                    : type == typeof(float) ? evt.floatParameter
                    : type == typeof(string) ? (object)evt.stringParameter : null };
            }
            if (method == null) return false;
            Call(() => method.Invoke(mb, args));
            return true;
        }

        internal static void Refresh(GameObject go)
        {
            if (suspended > 0) return;
            foreach (GameObject g in go.Subtree().ToList())
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b) Sync(b);
        }

        // Awake once, then OnEnable, when a behaviour comes alive; OnDisable when it stops.
        internal static void Sync(Behaviour b)
        {
            if (suspended > 0) return;
            bool alive = IsAlive(b);
            if (alive == b.live) return;
            if (alive)
            {
                // Awake waits until the behaviour is also enabled, because IsAlive requires
                // enabled, whereas Unity calls Awake on a disabled script as soon as its
                // GameObject is active.
                if (!b.awoken)
                {
                    b.awoken = true;
                    b.EngineAwake();
                    if (!IsAlive(b) || b.live) return;
                }
                b.live = true;
                b.EngineEnable();
            }
            else
            {
                b.live = false;
                b.EngineDisable();
                if (b.destroyed || !b.gameObject.activeInHierarchy) StopOwned(b);
            }
        }

        private static bool IsAlive(Behaviour b) => !b.destroyed && b.enabled && b.gameObject.InScene && b.gameObject.activeInHierarchy;

        private static void StopOwned(Behaviour b)
        {
            StopRoutines(r => r.owner == b);
            invokes.RemoveAll(i => i.owner == b);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) doomed.Add((obj, Now + t));
        }

        /// <summary>
        /// Destroying a Transform does nothing here, with no message, whereas Unity logs an error
        /// that destroying the transform component is not permitted.
        /// </summary>
        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                List<GameObject> all = go.Subtree().ToList();
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.live) { b.live = false; b.EngineDisable(); }
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components.ToArray())
                    {
                        if (c is Behaviour b)
                        {
                            if (b.awoken) b.EngineDestroy();
                            StopOwned(b);
                        }
                        c.destroyed = true;
                    }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                go.transform.parentTransform?.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
            else if (obj is Behaviour b)
            {
                if (b.live) { b.live = false; b.EngineDisable(); }
                if (b.awoken) b.EngineDestroy();
                StopOwned(b);
                b.destroyed = true;
                b.gameObject.components.Remove(b);
            }
            else if (!(obj is Transform))
            {
                obj.destroyed = true;
                (obj as Component)?.gameObject.components.Remove((Component)obj);
            }
        }

        // ---- Instantiate: a deep copy whose inner references point to the copies ----

        internal static T Instantiate<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Anything that is neither a GameObject nor a Component, such as a ScriptableObject,
            // is rejected with this exception here, whereas Unity clones such objects.
            if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            suspended++;
            try
            {
                copy = CopyTree(source, null, map);
                copy.name = source.name + "(Clone)";
                copy.transform.position = position ?? source.transform.position;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
                foreach (var pair in map)
                    if (pair.Key is Component from && !(from is Transform))
                        foreach (FieldInfo f in SerializedFields(from.GetType()))
                            f.SetValue(pair.Value, CopyValue(f.GetValue(from), map));
            }
            finally { suspended--; }
            Refresh(copy);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf) g.SetActive(false);
            map[source] = g;
            map[source.transform] = g.transform;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.rotation = source.transform.rotation;
            g.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                g.transform.parentTransform = parent;
                parent.children.Add(g.transform);
            }
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
            }
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        // What Unity serializes: public and [SerializeField] fields of scripts, and the state of the
        // engine's own components.
        private static FieldInfo[] SerializedFields(Type type)
        {
            if (serialized.TryGetValue(type, out FieldInfo[] fields)) return fields;
            var list = new List<FieldInfo>();
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly &&
                        (f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(EngineHost).Assembly))
                        list.Add(f);
            return serialized[type] = list.ToArray();
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out Object mapped) ? mapped : o;
                case Array array:
                    Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                    return copy;
                case IList list when value.GetType().IsGenericType:
                    var newList = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in list) newList.Add(CopyValue(item, map));
                    return newList;
                default:
                    // Other values, including objects of plain serializable classes, are shared by
                    // reference between original and copy, whereas Unity's clone gives such fields
                    // their own copies.
                    return value;
            }
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
        {
            if (body == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Print("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var routine = new Routine { owner = owner, body = body, name = name, handle = new Coroutine() };
            routines.Add(routine);
            Step(routine);
            return routine.handle;
        }

        private static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { r.done = true; return; }
            r.frame = FrameCount + 1;
            // Any other yielded value, including a Coroutine or an IEnumerator, only waits until
            // the next frame here, whereas Unity waits for a yielded coroutine to finish and runs
            // a yielded IEnumerator as a nested coroutine.
            r.at = r.body.Current is WaitForSeconds wait ? Now + wait.seconds : 0;
            r.www = r.body.Current as WWW;
        }

        internal static void StopRoutines(Predicate<Routine> match)
        {
            foreach (Routine r in routines) if (match(r)) r.done = true;
        }

        private static void TickRoutines()
        {
            foreach (Routine r in routines.ToArray())
                if (!r.done && FrameCount >= r.frame && Now + Epsilon >= r.at && (r.www == null || r.www.isDone))
                    Step(r);
            routines.RemoveAll(r => r.done);
        }

        internal static void ScheduleInvoke(MonoBehaviour owner, string method, float time) => invokes.Add((owner, method, Now + time));

        private static void TickInvokes()
        {
            foreach (var item in invokes.Where(i => i.at <= Now + Epsilon).ToList())
            {
                invokes.Remove(item);
                if (!CallByName(item.owner, item.method, null))
                    Print("Trying to Invoke method: " + item.owner.GetType().Name + "." + item.method + " couldn't be called.");
            }
        }
    }
}
