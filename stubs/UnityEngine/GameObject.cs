// Stand-in for Unity's GameObject (UnityEngine): components, activation, lookups by name and tag, messages.
using System;
using System.Collections.Generic;
using System.Linq;
namespace UnityEngine
{
    public sealed partial class GameObject : Object
    {
        [ThreadStatic] internal static GameObject building;
        internal readonly List<Component> comps = new List<Component>();
        internal bool asset, keep;
        internal bool act = true;
        readonly Transform tr;
        /// <summary>
        /// Any string is stored and compared here; Unity reports an error when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored here; Unity only accepts layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        public GameObject(string name, params Type[] components) : this(name, false) { foreach (var t in components) AddComponent(t); }
        internal GameObject(string name, bool asset)
        {
            this.name = name; this.asset = asset;
            tr = (Transform)Attach(typeof(Transform));
            if (!asset) Host.objects.Add(this);
        }

        public Transform transform { get { return tr; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return act; } }
        public bool activeInHierarchy { get { return act && !dead && (tr?.parent == null || tr.parent.go.activeInHierarchy); } }
        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool v)
        {
            if (act == v) return;
            bool was = activeInHierarchy;
            act = v;
            if (!asset && was != activeInHierarchy) Host.Activate(this, !was);
        }

        internal Component Attach(Type t)
        {
            var prev = building; building = this;
            Component c;
            try { c = (Component)Activator.CreateInstance(t, true); } finally { building = prev; }
            c.go = this;
            comps.Add(c);
            if (!asset)
            {
                if (c is MonoBehaviour mb) Host.behaviours.Add(mb);
                if (activeInHierarchy) Host.Wake(c);
            }
            return c;
        }
        public Component AddComponent(Type t) { return Attach(t); }
        public T AddComponent<T>() where T : Component { return (T)Attach(typeof(T)); }
        public Component AddComponent(string t) { var ty = Host.FindType(t); return ty == null ? null : Attach(ty); }

        public T GetComponent<T>() { foreach (var c in comps) if (c is T x && !c.dead) return x; return default(T); }
        public Component GetComponent(Type t) { foreach (var c in comps) if (t.IsInstanceOfType(c) && !c.dead) return c; return null; }
        public Component GetComponent(string t) { foreach (var c in comps) if ((c.GetType().Name == t || c.GetType().FullName == t) && !c.dead) return c; return null; }
        public T[] GetComponents<T>() { return comps.Where(c => !c.dead).OfType<T>().ToArray(); }
        public Component[] GetComponents(Type t) { return comps.Where(c => !c.dead && t.IsInstanceOfType(c)).ToArray(); }
        internal IEnumerable<GameObject> Tree(bool inactive)
        {
            if (!inactive && !activeInHierarchy) yield break;
            yield return this;
            for (int i = 0; i < tr.children.Count; i++)
                foreach (var g in tr.children[i].go.Tree(inactive)) yield return g;
        }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return Tree(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray(); }
        public T GetComponentInParent<T>()
        {
            for (var t = tr; t != null; t = t.parent) { var c = t.go.GetComponent<T>(); if (c != null && t.go.activeInHierarchy) return c; }
            return default(T);
        }

        public void SendMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
        {
            if (!Host.Send(this, m, v) && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
        }
        public void SendMessageUpwards(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            for (var t = tr; t != null; t = t.parent) any |= Host.Send(t.go, m, v);
            if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + m + " has no receiver!");
        }
        public void BroadcastMessage(string m, object v = null, SendMessageOptions o = SendMessageOptions.RequireReceiver)
        {
            bool any = false;
            foreach (var g in Tree(false).ToList()) any |= Host.Send(g, m, v);
            if (!any && o == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + m + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                var p = name.TrimStart('/').Split('/');
                foreach (var g in Host.Scene())
                    if ((g.tr.parent == null || name[0] != '/') && g.name == p[0])
                    {
                        var t = p.Length == 1 ? g.tr : g.tr.Find(string.Join("/", p, 1, p.Length - 1));
                        if (t != null && t.go.activeInHierarchy) return t.go;
                    }
                return null;
            }
            return Host.Scene().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Host.Scene().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
        /// <summary>
        /// Likewise, an undefined tag gives an empty array here, where Unity throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Scene().Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
    }
}
