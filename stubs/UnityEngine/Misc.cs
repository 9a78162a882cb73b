// Stand-in for smaller Unity engine services (UnityEngine): Handheld, QualitySettings, Profiler, WrapMode.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public static class Handheld
    {
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => true;
        public static void Vibrate() { }
    }

    public static class QualitySettings
    {
        public static int vSyncCount, antiAliasing, pixelLightCount = 4, masterTextureLimit;
        public static float shadowDistance = 150f;
        public static int GetQualityLevel() => 0;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { }
    }

    public static class Profiler
    {
        public static int GetRuntimeMemorySize(Object o) => 0;
    }
}
