// Stand-in for Unity's Application (UnityEngine): platform, file roots under Host.DataPath, levels, quit.
using System;
using System.Collections.Generic;
using System.IO;
namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static void RegisterLogCallback(LogCallback cb) { logMessageReceived += cb; }
        internal static void Report(string m, string st, LogType t) { logMessageReceived?.Invoke(m, st, t); }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
        /// <summary>
        /// Always true in this stub, unlike Unity, where it is false in the editor outside play
        /// mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
        static string Dir(string sub) { var d = Path.GetFullPath(Path.Combine(Host.DataPath, sub)).Replace('\\', '/').TrimEnd('/'); Directory.CreateDirectory(d); return d; }
        public static string dataPath { get { return Dir("."); } }
        public static string persistentDataPath { get { return Dir("Persistent"); } }
        public static string streamingAssetsPath { get { return Dir("StreamingAssets"); } }
        public static string temporaryCachePath { get { return Dir("Cache"); } }
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static string version { get { return "1.0"; } }
        public static string unityVersion { get { return "4.7.2f1"; } }
        public static string bundleIdentifier { get { return ""; } }

        public static string loadedLevelName { get; internal set; } = "";
        public static int loadedLevel { get; internal set; }
        public static bool isLoadingLevel { get { return false; } }
        static readonly List<string> levels = new List<string>();
        internal static int LevelIndex(string n) { if (!levels.Contains(n)) levels.Add(n); return levels.IndexOf(n); }
        static string LevelName(int i) { return i < levels.Count ? levels[i] : i.ToString(); }
        public static void LoadLevel(string name) { Host.LoadLevel(name); }
        public static void LoadLevel(int index) { Host.LoadLevel(LevelName(index)); }
        public static AsyncOperation LoadLevelAsync(string name) { return Host.LoadLevel(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return Host.LoadLevel(LevelName(index)); }

        /// <summary>
        /// Writes no file in this stub, unlike Unity, which saves a screenshot image under the
        /// given name.
        /// </summary>
        public static void CaptureScreenshot(string filename) { }
        /// <summary>
        /// Opens nothing in this stub, unlike Unity, which hands the address to the system's
        /// browser or handler.
        /// </summary>
        public static void OpenURL(string url) { }
        public static void Quit()
        {
            if (Host.QuitRequested) return;
            Host.QuitRequested = true;
            foreach (var b in Host.behaviours.ToArray()) if (!b.dead) Host.Call(b, "OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
