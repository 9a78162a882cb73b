// Stand-in for Unity's asset loading (UnityEngine): AssetBundle, Resources, TextAsset, WWW, AsyncOperation.
// Plain bundle form (no Unity binary format): a bundle's bytes are either a zip archive whose entries are its
// assets by name (mainAsset = first entry), or, if not a zip, one TextAsset holding the whole file as mainAsset.
// An entry named *.prefab loads as a blank GameObject named after it, with the components whose type names
// its text lists one per line (their public object fields get blank children, Material fields a blank material,
// AnimationCurve fields an empty curve, as Unity's serialization gives);
// a line "field [n] Type..." gives the object field of the component listed above it the listed components on its
// blank child, or its List<> field n blank children named 0..n-1 carrying them as entries (a type the child has already
// gets blank children for its own fields); "field ./a/b Type..." puts them on the child at path a/b under the field's child
// (or under each list entry), made blank as needed; "field -" leaves the field empty, "field = v" sets a plain value;
// a line "./a/b Type..." puts them on the prefab's own child a/b, "@./a/b Type..." too, as listed types whose last the
// field lines after it serve; "field @./a/b" ("field @." the prefab itself) wires the field to that object or its
// component of the field's type; "field n" on a List<> of a plain class adds n entries made by its constructor.
// Any other entry loads as a TextAsset.
// A GameObject (or component) asked for and not present is a blank placeholder GameObject named after it.
// Resources.Load reads <Host.DataPath>/Resources/<path>.<any extension> if present.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;
    }
    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }

    public class TextAsset : Object
    {
        readonly byte[] b;
        internal TextAsset(byte[] b) { this.b = b; }
        public byte[] bytes { get { return b; } }
        public string text { get { return Decode(b); } }
        public override string ToString() { return text; }
        internal static string Decode(byte[] b) { return b == null ? "" : new StreamReader(new MemoryStream(b), Encoding.UTF8, true).ReadToEnd(); }

        // A placeholder's own references (public widgets and objects its prefab would hold) are blank children.
        static void Blank(Component c)
        {
            if (c == null) return;
            foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance))
                if (f.FieldType == typeof(Material) && f.GetValue(c) == null) f.SetValue(c, new Material(new Shader { name = f.Name }));
                else if (f.FieldType == typeof(AnimationCurve) && f.GetValue(c) == null) f.SetValue(c, new AnimationCurve());
                else if (f.GetValue(c) == null && (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract))
                {
                    var g = new GameObject(f.Name, true);
                    g.transform.parent = c.transform;
                    f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)g : f.FieldType == typeof(Transform) ? g.transform : g.AddComponent(f.FieldType));
                }
        }

        // "field [n] Type...": the components go on the field's blank child, or on n new blank children added to its list;
        // a type the child already has gets blank children for its own object fields.
        // "field ./a/b Type...": they go on the child a/b (made blank as needed) of the field's child or of each list entry.
        static void Fill(Component c, string[] w)
        {
            var f = c?.GetType().GetField(w[0]);
            if (f == null) return;
            if (w[1] == "=") { f.SetValue(c, Convert.ChangeType(w[2], f.FieldType, System.Globalization.CultureInfo.InvariantCulture)); return; }
            if (w[1].StartsWith("@"))
            {
                Fill(c, new[] { w[0], "-" });
                var r = w[1] == "@." ? c.transform.root : c.transform.root.Find(w[1].Substring(3));
                f.SetValue(c, f.FieldType == typeof(GameObject) ? r.gameObject : f.FieldType == typeof(Transform) ? r : (object)r.GetComponent(f.FieldType));
                return;
            }
            if (w[1] == "-") { var b = f.GetValue(c); f.SetValue(c, null); if (b is GameObject || b is Component) Object.DestroyImmediate(b as GameObject ?? ((Component)b).gameObject); return; }
            if (w[1].StartsWith("./"))
            {
                var v = f.GetValue(c);
                foreach (var e in v is System.Collections.IList es ? es.Cast<object>() : new[] { v })
                    Child((e as GameObject ?? ((Component)e).gameObject).transform, w[1], w.Skip(2));
                return;
            }
            bool list = int.TryParse(w[1], out int n);
            for (int i = 0; i < (list ? n : 1); i++)
            {
                var o = f.GetValue(c);
                if (list && !typeof(Object).IsAssignableFrom(f.FieldType.GetGenericArguments()[0]))
                { ((System.Collections.IList)o).Add(Activator.CreateInstance(f.FieldType.GetGenericArguments()[0])); continue; }
                var g = list ? new GameObject(i.ToString(), true) : o as GameObject ?? ((Component)o).gameObject;
                foreach (var t in w.Skip(list ? 2 : 1)) if (!list && g.GetComponent(t) != null) Blank(g.GetComponent(t)); else g.AddComponent(t);
                if (!list) continue;
                g.transform.parent = c.transform;
                var et = f.FieldType.GetGenericArguments()[0];
                ((System.Collections.IList)o).Add(et == typeof(GameObject) ? (object)g : et == typeof(Transform) ? g.transform : g.GetComponent(et) ?? g.AddComponent(et));
            }
        }

        // The child at path "./a/b" under t, made blank as needed, given the components.
        static Transform Child(Transform t, string path, IEnumerable<string> types)
        {
            foreach (var s in path.Substring(2).Split('/'))
            {
                var ch = t.Find(s);
                if (ch == null) { ch = new GameObject(s, true).transform; ch.parent = t; }
                t = ch;
            }
            foreach (var ty in types) t.gameObject.AddComponent(ty);
            return t;
        }

        internal static Object Make(string name, string ext, byte[] data, Type t)
        {
            t = t ?? typeof(Object);
            if (ext == ".anim" && (t == typeof(Object) || t == typeof(AnimationClip))) return new AnimationClip { name = name };
            if (data != null && ext != ".prefab" && (t == typeof(Object) || t == typeof(TextAsset))) return new TextAsset(data) { name = name };
            if (t == typeof(Object) || t == typeof(GameObject))
            {
                var go = new GameObject(name, true);
                Component last = null;
                if (data != null) foreach (var l in TextAsset.Decode(data).Split('\n'))
                    {
                        var w = l.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                        if (w.Length > 0 && w[0].StartsWith("./")) Child(go.transform, w[0], w.Skip(1));
                        else if (w.Length > 0 && w[0].StartsWith("@./")) { var ch = Child(go.transform, w[0].Substring(1), w.Skip(1)); foreach (var ty in w.Skip(1)) Blank(last = ch.GetComponent(ty)); }
                        else if (w.Length == 1) Blank(last = go.AddComponent(w[0])); else if (w.Length > 1) Fill(last, w);
                    }
                return go;
            }
            if (typeof(Component).IsAssignableFrom(t)) return new GameObject(name, true).AddComponent(t);
            if (data == null && typeof(Object).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            { var o = (Object)Activator.CreateInstance(t); o.name = name; return o; }
            return null;
        }
    }

    public class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        Object main;
        internal static AssetBundle FromBytes(byte[] b)
        {
            var ab = new AssetBundle();
            if (b.Length > 4 && b[0] == 'P' && b[1] == 'K' && b[2] == 3 && b[3] == 4)
                using (var z = new ZipArchive(new MemoryStream(b)))
                    foreach (var e in z.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        var m = new MemoryStream(); using (var s = e.Open()) s.CopyTo(m);
                        ab.entries.Add(new KeyValuePair<string, byte[]>(e.FullName, m.ToArray()));
                    }
            else ab.main = new TextAsset(b) { name = "" };
            return ab;
        }
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) { return FromBytes(binary); }
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) { return new AssetBundleCreateRequest { assetBundle = FromBytes(binary), isDone = true, progress = 1f }; }
        public static AssetBundle CreateFromFile(string path) { return File.Exists(path) ? FromBytes(File.ReadAllBytes(path)) : null; }

        static string Bare(string n) { return Path.GetFileNameWithoutExtension(n).ToLowerInvariant(); }
        int Find(string name)
        {
            return entries.FindIndex(e => string.Equals(e.Key, name, StringComparison.OrdinalIgnoreCase) || Bare(e.Key) == Bare(name));
        }
        Object Get(int i, string name, Type t)
        {
            var key = (i < 0 ? name : entries[i].Key) + "|" + t;
            if (!loaded.TryGetValue(key, out var o) || !o)
                loaded[key] = o = i < 0 ? TextAsset.Make(name, "", null, t) : TextAsset.Make(Path.GetFileNameWithoutExtension(entries[i].Key), Path.GetExtension(entries[i].Key).ToLowerInvariant(), entries[i].Value, t);
            return o;
        }
        public Object mainAsset { get { return main ?? (entries.Count > 0 ? main = Get(0, null, typeof(Object)) : null); } }
        public bool Contains(string name) { return Find(name) >= 0; }
        public Object Load(string name) { return Load(name, typeof(Object)); }
        public Object Load(string name, Type type) { return Get(Find(name), name, type); }
        public T Load<T>(string name) where T : Object { return Load(name, typeof(T)) as T; }
        public Object[] LoadAll() { return entries.Count == 0 ? new[] { mainAsset } : entries.Select((e, i) => Get(i, null, typeof(Object))).ToArray(); }
        public Object[] LoadAll(Type type) { return LoadAll().Where(type.IsInstanceOfType).ToArray(); }
        public void Unload(bool unloadAllLoadedObjects) { if (unloadAllLoadedObjects) foreach (var o in loaded.Values) Host.Kill(o); loaded.Clear(); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeOfAsset)
        {
            var key = path + "|" + systemTypeOfAsset;
            if (cache.TryGetValue(key, out var o) && o) return o;
            var full = Path.Combine(Host.DataPath, "Resources", path);
            var dir = Path.GetDirectoryName(full);
            var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
            o = TextAsset.Make(Path.GetFileName(path), file == null ? "" : Path.GetExtension(file).ToLowerInvariant(), file == null ? null : File.ReadAllBytes(file), systemTypeOfAsset);
            if (o) cache[key] = o;
            return o;
        }
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1f }; }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient http = new HttpClient();
        volatile bool done;
        byte[] data;
        string err;
        AssetBundle ab;
        public string url { get; private set; }
        public WWW(string url) : this(url, (byte[])null) { }
        public WWW(string url, byte[] postData)
        {
            this.url = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                Task.Run(async () =>
                {
                    try
                    {
                        var r = postData == null ? await http.GetAsync(url) : await http.PostAsync(url, new ByteArrayContent(postData));
                        data = await r.Content.ReadAsByteArrayAsync();
                        if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                    }
                    catch (Exception e) { err = e.Message; }
                    done = true;
                });
            else
            {
                var p = url.StartsWith("jar:") ? url.Substring(4) : url;
                if (p.StartsWith("file://")) p = p.Substring(7);
                if (p.Length > 2 && p[0] == '/' && p[2] == ':') p = p.Substring(1);
                try { data = File.ReadAllBytes(p); } catch (Exception) { err = "Couldn't open file " + p; }
                done = true;
            }
        }
        public bool isDone { get { return done; } }
        public float progress { get { return done ? 1f : 0f; } }
        public byte[] bytes { get { return data ?? new byte[0]; } }
        public string text { get { return TextAsset.Decode(data); } }
        public string error { get { return err; } }
        public AssetBundle assetBundle { get { return ab ?? (data == null || !done ? null : ab = AssetBundle.FromBytes(data)); } }
        public void Dispose() { }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
    }
}
