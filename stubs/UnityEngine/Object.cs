// Stand-in for Unity's Object (UnityEngine): names, instance ids, "destroyed == null", Instantiate/Destroy.
using System;
using System.Linq;
namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum Space { World, Self }

    public class Object
    {
        static int ids;
        int id = System.Threading.Interlocked.Increment(ref ids);
        internal void NewId() { id = System.Threading.Interlocked.Increment(ref ids); }
        internal bool dead;
        string nm = "";
        public virtual string name { get { return nm; } set { nm = value; } }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() { return id; }
        public override int GetHashCode() { return id; }
        public override bool Equals(object o) { return o is Object x ? Eq(this, x) : o == null && dead; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        static bool Eq(Object a, Object b)
        {
            if ((object)a == null) return (object)b == null || b.dead;
            if ((object)b == null) return a.dead;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) { return Eq(a, b); }
        public static bool operator !=(Object a, Object b) { return !Eq(a, b); }
        public static implicit operator bool(Object o) { return (object)o != null && !o.dead; }

        public static Object Instantiate(Object o) { return Host.Clone(o); }
        public static Object Instantiate(Object o, Vector3 position, Quaternion rotation) { return Host.Clone(o, t => { t.position = position; t.rotation = rotation; }); }
        public static void Destroy(Object o, float t = 0f) { Host.Destroy(o, t); }
        public static void DestroyObject(Object o, float t = 0f) { Host.Destroy(o, t); }
        /// <summary>
        /// The allowDestroyingAssets flag is ignored here. Unity refuses to destroy an asset unless
        /// the flag is true.
        /// </summary>
        public static void DestroyImmediate(Object o, bool allowDestroyingAssets = false) { Host.Kill(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            var g = o as GameObject ?? (o as Component)?.gameObject;
            // Marks the root of the hierarchy, so a child object keeps its whole tree. Unity
            // accepts only root objects or components on them.
            if (g != null) g.transform.root.gameObject.keep = true;
        }
        public static Object[] FindObjectsOfType(Type t)
        {
            if (t == typeof(GameObject)) return Host.Scene().Where(g => g.activeInHierarchy).ToArray<Object>();
            return Host.Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.comps).Where(c => t.IsInstanceOfType(c) && !c.dead).ToArray<Object>();
        }
        public static Object FindObjectOfType(Type t) { return FindObjectsOfType(t).FirstOrDefault(); }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
    }

    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type t) { return (ScriptableObject)Activator.CreateInstance(t, true); }
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
    }
}
