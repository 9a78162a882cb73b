// Stand-in for smaller Unity engine services (UnityEngine): Handheld, Profiler, WrapMode.
namespace UnityEngine
{
    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public static class Handheld
    {
        /// <summary>
        /// Plays nothing here and returns true; Unity plays the movie.
        /// </summary>
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => true;
    }

    public static class Profiler
    {
        public static int GetRuntimeMemorySize(Object o) => 0;
    }
}
