// Stand-in for Unity's MonoBehaviour (UnityEngine): script base with coroutines, Invoke and messages.
using System.Collections;
namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public bool useGUILayout { get; set; } = true;
        public static void print(object m) { Debug.Log(m); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var r = Host.CallFor(this, methodName, value, value != null) as IEnumerator;
            return r == null ? null : Host.StartCoroutine(this, r, methodName);
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
        public void StopCoroutine(Coroutine c) { Host.StopCoroutines(this, x => x == c); }
        public void StopCoroutine(IEnumerator r) { Host.StopCoroutines(this, x => x.root == r); }
        public void StopCoroutine(string methodName) { Host.StopCoroutines(this, x => x.method == methodName); }
        public void StopAllCoroutines() { Host.StopCoroutines(this, x => true); }

        public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Inv { mb = this, m = methodName, at = Time.time + time, rate = -1 }); }
        /// <summary>
        /// Any repeatRate is queued here; Unity throws when it is not above 0.00001.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.invokes.Add(new Host.Inv { mb = this, m = methodName, at = Time.time + time, rate = repeatRate }); }
        public void CancelInvoke() { Host.invokes.RemoveAll(i => i.mb == this); }
        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.mb == this && i.m == methodName); }
        public bool IsInvoking() { return Host.invokes.Exists(i => i.mb == this); }
        public bool IsInvoking(string methodName) { return Host.invokes.Exists(i => i.mb == this && i.m == methodName); }
    }
}
