// Stand-in for the Umeng analytics plug-in (Umeng.Analytics, UmengPlugins): no-ops, nothing is reported.
namespace Umeng
{
    public static class Analytics
    {
        public static string AppKey { get { return ""; } }
        public static string ChannelId { get { return ""; } }
        public static void onResume(string appKey, string channelId) { }
        public static void onPause() { }
        public static void onKillProcess() { }
    }
}

public class UmengPlugins : UnityEngine.MonoBehaviour { }
