// Stand-in for Unity's Android bridge (UnityEngine): AndroidJavaClass/AndroidJavaObject compile and do nothing.
// Every call returns the default value and never throws; no Java runs on this machine.
namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        // Gives a blank object for object types so that chained calls stay no-ops.
        public T GetStatic<T>(string fieldName) => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default;
        public T Get<T>(string fieldName) => default;
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
