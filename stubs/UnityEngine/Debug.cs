// Stand-in for Unity's Debug (UnityEngine): log lines to the console; drawing is a no-op.
using System;
namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public static class Debug
    {
        /// <summary>
        /// Always true in this stub; Unity gives false in a player build that is not a development
        /// build.
        /// </summary>
        public static bool isDebugBuild { get { return true; } }
        static void Put(LogType t, object m)
        {
            var s = m == null ? "Null" : m.ToString();
            if (t == LogType.Log) Console.WriteLine(s); else Console.Error.WriteLine(t + ": " + s);
            Application.Report(s, t == LogType.Exception ? ((m as Exception)?.StackTrace ?? "") : "", t);
        }
        public static void Log(object m) { Put(LogType.Log, m); }
        /// <summary>
        /// The context object is ignored here, as in the other overloads that take one; Unity uses
        /// it to highlight that object in the editor.
        /// </summary>
        public static void Log(object m, Object context) { Put(LogType.Log, m); }
        public static void LogWarning(object m) { Put(LogType.Warning, m); }
        public static void LogWarning(object m, Object context) { Put(LogType.Warning, m); }
        public static void LogError(object m) { Put(LogType.Error, m); }
        public static void LogError(object m, Object context) { Put(LogType.Error, m); }
        public static void LogException(Exception e) { Put(LogType.Exception, e); }
        public static void LogFormat(string f, params object[] a) { Put(LogType.Log, string.Format(f, a)); }
        public static void LogErrorFormat(string f, params object[] a) { Put(LogType.Error, string.Format(f, a)); }
        public static void LogWarningFormat(string f, params object[] a) { Put(LogType.Warning, string.Format(f, a)); }
        /// <summary>
        /// Does nothing in this stub; in the Unity editor it pauses play mode.
        /// </summary>
        public static void Break() { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f, bool depthTest = true) { }
    }
}
