// Stand-in for the Unity player loop (UnityEngine): the registry of live objects and the frame that the
// start program and tests drive. Frame(): posted actions, Start, FixedUpdate (+FixedStep), Update, Invoke,
// coroutines, animation, LateUpdate, WaitForEndOfFrame, level load, destroys. Run(n) stops on QuitRequested
// (Application.Quit); Post(a) queues a from any thread for the next frame; Reset() clears everything (tests),
// the live objects destroyed first as at the player's quit (OnDisable, OnDestroy); DeltaTime (1/30 s) and
// DataPath (UNITY_DATA_PATH, else ./run/data) are settings.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
namespace UnityEngine
{
    internal interface ITick { void Tick(float dt); }

    public static class Host
    {
        public static float DeltaTime { get; set; } = 1f / 30f;
        public static string DataPath { get; set; } = System.IO.Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "run/data");
        public static bool QuitRequested { get; internal set; }
        public static Action<string> LevelLoaded;   // after Application.LoadLevel*: lets the start program build the level
        public static Action FixedStep;             // after each FixedUpdate pass (physics stand-in)

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<ITick> ticks = new List<ITick>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal class Inv { internal MonoBehaviour mb; internal string m; internal float at, rate; }
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static float levelStart;
        static string level; static AsyncOperation levelOp;
        static bool killed;

        public static void Post(Action a) { posted.Enqueue(a); }
        public static void Run(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Frame(); }

        public static void Frame()
        {
            while (posted.TryDequeue(out var a)) try { a(); } catch (Exception e) { Debug.LogException(e); }
            Time.frames++; Time.t += Time.deltaTime; Time.ut += DeltaTime;
            Starts();
            Time.fixedAcc += Time.deltaTime;
            while (Time.fixedDeltaTime > 0 && Time.fixedAcc >= Time.fixedDeltaTime) { Time.fixedAcc -= Time.fixedDeltaTime; Each("FixedUpdate"); FixedStep?.Invoke(); }
            Each("Update");
            foreach (var i in invokes.ToArray())
            {
                if (i.mb.dead) { invokes.Remove(i); continue; }
                if (Time.t < i.at || !invokes.Contains(i)) continue;
                if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                Call(i.mb, i.m);
            }
            RunCoroutines(false);
            foreach (var k in ticks.ToArray()) { var c = (Component)k; if (!c.dead && c.go.activeInHierarchy && !c.go.asset) k.Tick(Time.deltaTime); }
            Each("LateUpdate");
            RunCoroutines(true);
            if (level != null) DoLoad();
            for (bool any = true; any;)
            {
                any = false;
                foreach (var d in doomed.ToArray()) if (d.Value <= Time.t) { doomed.Remove(d); Kill(d.Key); any = true; }
            }
            if (killed)
            {
                killed = false;
                objects.RemoveAll(g => g.dead); behaviours.RemoveAll(b => b.dead); ticks.RemoveAll(k => ((Object)k).dead);
            }
        }

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) if (!g.dead && g.transform.GetParent() == null) Kill(g);   // as the player's quit: OnDisable, OnDestroy
            foreach (var g in objects) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
            objects.Clear(); behaviours.Clear(); ticks.Clear(); coroutines.Clear(); invokes.Clear(); doomed.Clear();
            while (posted.TryDequeue(out _)) { }
            Time.t = Time.ut = Time.fixedAcc = 0; Time.frames = 0; Time.timeScale = 1f; levelStart = 0;
            level = null; levelOp = null; QuitRequested = false;
            PlayerPrefs.cache = null; Resources.cache.Clear();
            Input.touches.Clear(); Input.held.Clear(); Input.down.Clear(); Input.up.Clear(); Input.mousePosition = Vector3.zero;
            Application.loadedLevelName = ""; Application.loadedLevel = 0;
        }

        internal static IEnumerable<GameObject> Scene() { for (int i = 0; i < objects.Count; i++) if (!objects[i].dead) yield return objects[i]; }

        static void Starts()
        {
            foreach (var b in behaviours.ToArray())
                if (!b.started && b.awoken && !b.dead && b.enabled && b.go.activeInHierarchy)
                {
                    b.started = true;
                    if (Call(b, "Start") is IEnumerator r) StartCoroutine(b, r, "Start");
                }
        }
        static void Each(string m)
        {
            foreach (var b in behaviours.ToArray())
                if (b.started && !b.dead && b.enabled && b.go.activeInHierarchy) Call(b, m);
        }

        // --- messages by reflection ---
        internal static MethodInfo Method(Type t, string n, bool arg)
        {
            var key = (t, n);
            if (!methods.TryGetValue(key, out var ms))
            {
                ms = new MethodInfo[0];
                for (var ty = t; ty != null && ty != typeof(MonoBehaviour) && ms.Length == 0; ty = ty.BaseType)
                    ms = ty.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == n && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition).ToArray();
                methods[key] = ms;
            }
            return ms.FirstOrDefault(m => m.GetParameters().Length == (arg ? 1 : 0)) ?? ms.FirstOrDefault();
        }
        internal static bool Has(Component c, string n) { return c is MonoBehaviour && Method(c.GetType(), n, false) != null; }
        internal static object Call(Component c, string n, object arg = null, bool hasArg = false)
        {
            if (!(c is MonoBehaviour)) return null;
            var m = Method(c.GetType(), n, hasArg);
            if (m == null) return null;
            var ps = m.GetParameters();
            object[] a = null;
            if (ps.Length == 1) a = new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return m.Invoke(c, a); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }
        internal static object CallFor(MonoBehaviour c, string n, object arg, bool hasArg)
        {
            if (Method(c.GetType(), n, hasArg) == null) { Debug.LogError("Coroutine '" + n + "' couldn't be started!"); return null; }
            return Call(c, n, arg, hasArg);
        }
        internal static bool Send(GameObject g, string m, object v)
        {
            if (!g.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in g.comps.ToArray())
                if (!c.dead && Has(c, m)) { any = true; Call(c, m, v, v != null); }
            return any;
        }

        // --- lifecycle ---
        internal static void Wake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
            if (c is Behaviour b && b.enabled && !c.dead && c.go.activeInHierarchy) Call(c, "OnEnable");
        }
        internal static void Activate(GameObject g, bool on)
        {
            foreach (var c in g.comps.ToArray())
            {
                if (c.dead) continue;
                if (on) { if (!c.awoken) Wake(c); else if (c is Behaviour b && b.enabled) Call(c, "OnEnable"); }
                else
                {
                    if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
                    if (c is MonoBehaviour mb) StopCoroutines(mb, x => true);
                }
            }
            foreach (var t in g.transform.children.ToArray()) if (t.go.activeSelf) Activate(t.go, on);
        }
        internal static void Destroy(Object o, float t)
        {
            if ((object)o != null) doomed.Add(new KeyValuePair<Object, float>(o, Time.t + t));
        }
        internal static void Kill(Object o)
        {
            if ((object)o == null || o.dead) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy && !g.asset)
                    foreach (var x in g.Tree(false).ToList())
                        foreach (var c in x.comps.ToArray()) if (c.awoken && !c.dead && c is Behaviour b && b.enabled) Call(c, "OnDisable");
                var all = g.Tree(true).ToList();
                foreach (var x in all) foreach (var c in x.comps.ToArray()) if (c.awoken && !c.dead) Call(c, "OnDestroy");
                foreach (var x in all) { x.dead = true; foreach (var c in x.comps) c.dead = true; }
                g.transform.GetParent()?.children.Remove(g.transform);
                killed = true;
            }
            else if (o is Component c)
            {
                // A Transform is left in place without any message here; Unity also refuses to
                // destroy a Transform, but it logs an error.
                if (c is Transform) return;
                if (c.awoken && c is Behaviour b && b.enabled && c.go.activeInHierarchy) Call(c, "OnDisable");
                if (c.awoken) Call(c, "OnDestroy");
                c.dead = true; c.go.comps.Remove(c); killed = true;
            }
            else o.dead = true;
        }

        // --- Instantiate ---
        internal static Object Clone(Object o, Action<Transform> place = null)
        {
            if ((object)o == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = o as GameObject ?? (o as Component)?.gameObject;
            if (src == null)
            {
                var copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
                // The object is copied field by field with MemberwiseClone, so any arrays, lists
                // or class instances it holds are shared with the source; Unity's Instantiate
                // copies such an object's serialized data.
                copy.NewId(); copy.name = o.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var root = Copy(src, null, map);
            foreach (var p in map) if (p.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)p.Value, map);
            root.name = src.name + "(Clone)";
            place?.Invoke(root.transform);
            foreach (var p in map) if (p.Key is GameObject sg) ((GameObject)p.Value).act = sg.activeSelf;
            if (root.activeInHierarchy) Activate(root, true);
            return map[o];
        }
        static GameObject Copy(GameObject s, Transform parent, Dictionary<Object, Object> map)
        {
            var d = new GameObject(s.name);
            d.act = false; d.tag = s.tag; d.layer = s.layer;
            map[s] = d; map[s.transform] = d.transform;
            d.transform.CopyLocal(s.transform, parent);
            foreach (var c in s.comps) if (!(c is Transform) && !c.dead) map[c] = d.Attach(c.GetType());
            foreach (var t in s.transform.children) Copy(t.go, d.transform, map);
            return d;
        }
        static void CopyFields(Component s, Component d, Dictionary<Object, Object> map)
        {
            if (s is Behaviour sb) ((Behaviour)d).enabled = sb.enabled;
            for (var t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool stub = t.Assembly == typeof(Host).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(ft)) continue;
                    if (!stub && (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || ft.IsGenericType && ft.GetGenericTypeDefinition() != typeof(List<>))) continue;
                    f.SetValue(d, Remap(f.GetValue(s), map));
                }
            }
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var r) ? r : v;
            if (v is Array a)
            {
                var b = (Array)a.Clone();
                if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < b.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(v.GetType());
                foreach (var x in l) n.Add(Remap(x, map));
                return n;
            }
            // An instance of a plain serializable class is returned as is, so the clone and the
            // source share that object; Unity gives the clone its own copy of such a field.
            return v;
        }

        // --- coroutines ---
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator r, string method)
        {
            if (r == null) return null;
            if (mb.dead || mb.go == null || !mb.go.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = r, method = method };
            c.stack.Push(r);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0)
                {
                    c.done = true;
                    foreach (var p in coroutines.ToArray()) if (p.wait == c && !p.done && !p.owner.dead) Step(p);
                    return;
                }
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); } catch (Exception x) { Debug.LogException(x); c.done = true; return; }
                if (c.done) return;
                if (!more) { c.stack.Pop(); continue; }
                var y = e.Current;
                if (y is IEnumerator n) { c.stack.Push(n); continue; }
                if (y is Coroutine k && k.done) continue;
                c.wait = y; c.frame = Time.frames;
                if (y is WaitForSeconds w) c.until = Time.t + w.s;
                return;
            }
        }
        static bool Ready(Coroutine c, bool end)
        {
            var y = c.wait;
            if (y is WaitForEndOfFrame) return end;
            if (end || c.frame >= Time.frames) return false;
            if (y is WaitForSeconds) return Time.t >= c.until;
            if (y is Coroutine k) return k.done;
            if (y is WWW w) return w.isDone;
            if (y is AsyncOperation a) return a.isDone;
            // Null, WaitForFixedUpdate and any other value resume in the coroutine pass after
            // Update on the next frame; Unity resumes a WaitForFixedUpdate right after the next
            // fixed-step physics pass instead.
            return true;
        }
        static void RunCoroutines(bool end)
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.dead || !c.owner.go.activeInHierarchy) c.done = true;
                else if (Ready(c, end)) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (var c in coroutines) if (c.owner == mb && which(c)) c.done = true;
        }

        // --- types by name, levels ---
        internal static Type FindType(string n)
        {
            if (types.TryGetValue(n, out var t)) return t;
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] ts;
                try { ts = a.GetTypes(); } catch (ReflectionTypeLoadException e) { ts = e.Types.Where(x => x != null).ToArray(); }
                t = ts.FirstOrDefault(x => x.FullName == n) ?? ts.FirstOrDefault(x => x.Name == n && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            return types[n] = t;
        }
        internal static AsyncOperation LoadLevel(string name)
        {
            level = name; levelOp = new AsyncOperation();
            return levelOp;
        }
        static void DoLoad()
        {
            var name = level; var op = levelOp; level = null; levelOp = null;
            foreach (var g in Scene().ToList()) if (g.transform.GetParent() == null && !g.keep && !g.asset) Kill(g);
            Application.loadedLevelName = name;
            Application.loadedLevel = Application.LevelIndex(name);
            levelStart = Time.t;
            LevelLoaded?.Invoke(name);
            // The load completes inside the frame in which it runs, so progress jumps to 1 at
            // once; Unity's asynchronous load may span several frames and report progress in
            // between.
            op.isDone = true; op.progress = 1f;
        }
    }
}
