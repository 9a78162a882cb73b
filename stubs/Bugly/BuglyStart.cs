// Stand-in for the Bugly crash-report plug-in's start component (BuglyStart): a no-op component.
public class BuglyStart : UnityEngine.MonoBehaviour { }
