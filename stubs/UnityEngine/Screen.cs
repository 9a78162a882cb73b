// Stand-in for Unity's Screen and SystemInfo (UnityEngine): fixed values of a 1280x720 device.
namespace UnityEngine
{
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
    public struct Resolution { public int width { get; set; } public int height { get; set; } public int refreshRate { get; set; } }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public static class Screen
    {
        public static int width { get; private set; } = 1280;
        public static int height { get; private set; } = 720;
        public static float dpi { get { return 160f; } }
        public static bool fullScreen { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
        /// <summary>
        /// The new size takes effect at once here. Unity applies a resolution change at the end of
        /// the current frame, so width and height still read the old values until then.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }
    public static class SystemInfo
    {
        public static int systemMemorySize { get { return 2048; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string operatingSystem { get { return "Android OS 6.0"; } }
        public static int processorCount { get { return 4; } }
        public static string processorType { get { return "ARMv7"; } }
        public static string deviceName { get { return "device"; } }
        public static string deviceModel { get { return "model"; } }
        public static DeviceType deviceType { get { return DeviceType.Handheld; } }
        public static string deviceUniqueIdentifier { get { return "0123456789abcdef"; } }
        public static string graphicsDeviceName { get { return "GPU"; } }
    }
}
