// Stand-in for Unity's player loop, for the host alone: scenes registered as builders, frames of
// 0.02 s (scaled time for Invoke, WaitForSeconds and Destroy; unscaled for WaitForSecondsRealtime),
// and a button's On Click or a trigger contact passed on by name. Not Unity's code; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public const float FrameTime = 0.02f;
        const double Eps = 1e-4;

        class Pending { public MonoBehaviour owner; public string method; public IEnumerator routine; public double due; public bool real; public int frame; }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();
        static readonly List<KeyValuePair<GameObject, double>> doomed = new List<KeyValuePair<GameObject, double>>();
        static string nextScene;
        static double time, realtime;
        static int frame;

        public static string scene { get; private set; }
        public static int scenesLoaded { get; private set; }
        public static bool quit;
        public static IDictionary<string, int> prefs { get { return PlayerPrefs.ints; } }
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Empties the world: scene, PlayerPrefs, time and the quit flag.</summary>
        public static void Reset()
        {
            Unload();
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            time = realtime = 0;
            quit = false;
            scene = nextScene = null;
        }

        /// <summary>Builds the named scene at once, then Awake and OnEnable on its active components.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.ContainsKey(name)) { Console.WriteLine("Scene '" + name + "' couldn't be loaded"); return; }
            Unload();
            scene = name;
            scenesLoaded++;
            scenes[name]();
            foreach (var go in roots.ToList()) Wake(go, true);
        }

        internal static void LoadAtEndOfFrame(string name) { nextScene = name; }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            realtime += FrameTime;
            time += FrameTime * Time.timeScale;
            // The stub sends only Start and Update per frame. It never sends FixedUpdate,
            // LateUpdate or OnDisable, which Unity also calls.
            var all = roots.ToList().SelectMany(Scripts).ToList();
            foreach (var b in all)
                if (Live(b) && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (var b in all)
                if (Live(b) && b.started) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.due <= time + Eps).OrderBy(i => i.due).ToList())
                if (invokes.Remove(i)) Send(i.owner, i.method);
            foreach (var r in routines.Where(r => r.frame < frame && r.due <= (r.real ? realtime : time) + Eps).ToList())
                if (routines.Contains(r)) Step(r);
            foreach (var d in doomed.Where(d => d.Value <= time + Eps).ToList())
            {
                doomed.Remove(d);
                Kill(d.Key);
            }
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        /// <summary>Calls a public method of the object or of its first component that has one, as a button's On Click does.</summary>
        public static bool Call(GameObject go, string method, object arg)
        {
            var args = arg == null ? new object[0] : new[] { arg };
            foreach (object target in new object[] { go }.Concat(go.components))
            {
                var m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try { m.Invoke(target, m.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray()); }
                catch (Exception e) { Report(e, target.GetType().Name + "." + method); }
                return true;
            }
            return false;
        }

        /// <summary>other's collider enters go's trigger: OnTriggerEnter on go's scripts. False when other has no collider.</summary>
        public static bool Touch(GameObject go, GameObject other)
        {
            var col = other.GetComponent<Collider>();
            if (col == null) return false;
            // Sent to go's scripts only, whatever the colliders' trigger setting or Rigidbody.
            // Unity needs those and calls OnTriggerEnter on both objects.
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnTriggerEnter", col);
            return true;
        }

        /// <summary>Takes an object out of the scene, as a prefab or asset: no Find or frame sees it.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.parent = null;
            roots.Remove(go);
            go.prefab = true;
            return go;
        }

        /// <summary>Any object of the scene by name, active or not (a button's On Click holds such a reference).</summary>
        public static GameObject FindAny(string name) { return Tree(roots).FirstOrDefault(g => g.name == name); }

        internal static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var t in go.transform.children.ToList())
                foreach (var g in Tree(t.gameObject)) yield return g;
        }

        static IEnumerable<GameObject> Tree(IEnumerable<GameObject> from) { return from.ToList().SelectMany(Tree); }
        internal static IEnumerable<GameObject> Objects() { return Tree(roots).Where(g => g.activeInHierarchy); }
        internal static IEnumerable<Component> Components() { return Objects().SelectMany(g => g.components); }

        static IEnumerable<MonoBehaviour> Scripts(GameObject go) { return Tree(go).SelectMany(g => g.components.OfType<MonoBehaviour>()); }

        static bool Live(MonoBehaviour b) { return b.awake && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Awake once and OnEnable on each enabled script of the active part of go; onlyNew skips those awake already.</summary>
        internal static void Wake(GameObject go, bool onlyNew)
        {
            foreach (var b in Scripts(go).ToList())
            {
                if (!b.gameObject.activeInHierarchy || (onlyNew && b.awake)) continue;
                if (!b.awake) { b.awake = true; Send(b, "Awake"); }
                if (b.enabled && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
            }
        }

        /// <summary>Ends the invokes and coroutines of scripts that are no longer active.</summary>
        internal static void Purge()
        {
            invokes.RemoveAll(p => !p.owner.gameObject.activeInHierarchy);
            routines.RemoveAll(p => !p.owner.gameObject.activeInHierarchy);
        }

        internal static bool Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = null;
            for (var t = b.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(b, args); }
            catch (Exception e) { Report(e, b.GetType().Name + "." + method); }
            return true;
        }

        static void Report(Exception e, string where)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + where + ")");
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            // When the invoke falls due, a method with no parameterless match is skipped silently
            // (Send returns false), where Unity logs an error.
            invokes.Add(new Pending { owner = owner, method = method, due = time + delay });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && i.method == method); }

        internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Any(i => i.owner == owner && i.method == method); }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Pending { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
        }

        internal static void StopCoroutines(MonoBehaviour owner) { routines.RemoveAll(r => r.owner == owner); }

        static void Step(Pending r)
        {
            bool more;
            try { more = r.routine.MoveNext(); }
            catch (Exception e) { Report(e, r.owner.GetType().Name + " coroutine"); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.frame = frame;
            var wait = r.routine.Current as WaitForSeconds;
            var real = r.routine.Current as WaitForSecondsRealtime;
            r.real = real != null;
            // Any other yielded value, null or a nested IEnumerator alike, waits one frame. Unity
            // runs a nested IEnumerator to its end first.
            r.due = real != null ? realtime + real.seconds : time + (wait != null ? wait.seconds : 0);
        }

        internal static void Destroy(GameObject go, float delay)
        {
            if (go != null) doomed.Add(new KeyValuePair<GameObject, double>(go, time + delay));
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            // Objects are only marked destroyed; unlike Unity, no OnDisable or OnDestroy is sent.
            foreach (var g in Tree(go)) g.destroyed = true;
            Purge();
        }

        static void Unload()
        {
            foreach (var g in Tree(roots)) g.destroyed = true;
            roots.Clear();
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
        }

        /// <summary>Copies go with its children and components; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject go, Vector3? position, Quaternion? rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(go, null, map);
            copy.name = go.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c) as Object;
                        // Only fields that hold an Object directly are redirected to the copy;
                        // references inside arrays still point at the original, where Unity remaps
                        // those too.
                        if (v != null && map.ContainsKey(v)) f.SetValue(c, map[v]);
                    }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Wake(copy, true);
            return copy;
        }

        static GameObject Copy(GameObject go, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(go.name) { tag = go.tag, active = go.active };
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = go.transform.localPosition;
            copy.transform.rotation = go.transform.rotation;
            map[go] = copy;
            map[go.transform] = copy.transform;
            foreach (var c in go.components)
            {
                // MemberwiseClone is shallow, so arrays and lists stay shared with the original
                // and private fields are copied as they are. Unity deep-copies serialized fields
                // and does not copy non-serialized ones.
                var k = c.Copy();
                k.gameObject = copy;
                var m = k as MonoBehaviour;
                if (m != null) m.awake = m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var t in go.transform.children) Copy(t.gameObject, copy.transform, map);
            return copy;
        }
    }
}
