// Stand-in for Unity's Time (UnityEngine): a clock driven by Host.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static float t, ut, fixedAcc;
        internal static int frames;
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get { return Host.DeltaTime * timeScale; } }
        /// <summary>
        /// Unity smooths this over recent frames. Here it equals deltaTime.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float unscaledDeltaTime { get { return Host.DeltaTime; } }
        public static float time { get { return t; } }
        public static float timeSinceLevelLoad { get { return t - Host.levelStart; } }
        public static float unscaledTime { get { return ut; } }
        public static float realtimeSinceStartup { get { return ut; } }
        public static int frameCount { get { return frames; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get { return t - fixedAcc; } }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
    }
}
