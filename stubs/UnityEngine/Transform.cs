// Stand-in for Unity's Transform (UnityEngine): the parent/child tree with local and world placement.
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public partial class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform par;
        public Transform parent { get { return par; } set { SetParent(value, true); } }
        public Transform GetParent() { return par; }
        public Transform root { get { var t = this; while (t.par != null) t = t.par; return t; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        /// <summary>
        /// This enumerates a copy taken when the loop starts, so reparenting children inside a
        /// foreach skips none of them. Unity's enumerator reads the live child list by index.
        /// </summary>
        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.par) if (t == p) return true; return false; }
        public int GetSiblingIndex() { return par == null ? 0 : par.children.IndexOf(this); }
        public void SetSiblingIndex(int i) { if (par == null) return; par.children.Remove(this); par.children.Insert(System.Math.Min(System.Math.Max(i, 0), par.children.Count), this); }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void DetachChildren() { foreach (var c in children.ToArray()) c.SetParent(null, true); }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == par) return;
            bool was = go.activeInHierarchy;
            var w = worldPositionStays ? SaveWorld() : null;
            par?.children.Remove(this);
            par = p;
            p?.children.Add(this);
            w?.Invoke();
            if (!go.asset && !go.dead && was != go.activeInHierarchy) Host.Activate(go, !was);
        }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var n in path.Split('/'))
            {
                Transform f = null;
                foreach (var c in t.children) if (c.go.name == n) { f = c; break; }
                if (f == null) return null;
                t = f;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        System.Action SaveWorld() { var p = position; var r = rotation; var s = lossyScale; return () => { position = p; rotation = r; lossyScale = s; }; }
        internal void CopyLocal(Transform s, Transform p) { par = p; p?.children.Add(this); lp = s.lp; lr = s.lr; ls = s.ls; }

        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;
        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
        public Vector3 position { get { return par == null ? lp : par.TransformPoint(lp); } set { lp = par == null ? value : par.InverseTransformPoint(value); } }
        public Quaternion rotation { get { return par == null ? lr : par.rotation * lr; } set { lr = par == null ? value : Quaternion.Inverse(par.rotation) * value; } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale
        {
            get { return par == null ? ls : Vector3.Scale(par.lossyScale, ls); }
            private set { var p = par == null ? Vector3.one : par.lossyScale; ls = new Vector3(Div(value.x, p.x), Div(value.y, p.y), Div(value.z, p.z)); }
        }
        static float Div(float a, float b) { return b == 0f ? a : a / b; }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Matrix4x4 localToWorldMatrix { get { var m = Matrix4x4.TRS(lp, lr, ls); return par == null ? m : par.localToWorldMatrix * m; } }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 TransformPoint(Vector3 p) { var v = lp + lr * Vector3.Scale(ls, p); return par == null ? v : par.TransformPoint(v); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (par != null) p = par.InverseTransformPoint(p);
            var v = Quaternion.Inverse(lr) * (p - lp);
            return new Vector3(Div(v.x, ls.x), Div(v.y, ls.y), Div(v.z, ls.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        /// <summary>
        /// This scales by lossyScale and then rotates. Unity applies the full local-to-world
        /// matrix, which gives a different result when a rotated child sits under a parent with
        /// non-uniform scale.
        /// </summary>
        public Vector3 TransformVector(Vector3 d) { return rotation * Vector3.Scale(lossyScale, d); }

        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 p) { LookAt(p, Vector3.up); }
        public void LookAt(Vector3 p, Vector3 worldUp) { var d = p - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp); }
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) lr = lr * q; else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { Rotate(new Vector3(x, y, z), relativeTo); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.Self) lr = lr * Quaternion.AngleAxis(angle, axis); else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void Translate(Vector3 v, Space relativeTo = Space.Self) { position += relativeTo == Space.Self ? TransformDirection(v) : v; }
        public void Translate(float x, float y, float z, Space relativeTo = Space.Self) { Translate(new Vector3(x, y, z), relativeTo); }
        public void Translate(Vector3 v, Transform relativeTo) { position += relativeTo == null ? v : relativeTo.TransformDirection(v); }
    }
}
