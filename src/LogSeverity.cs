/// <summary>
/// 日志的级别
/// </summary>
public enum LogSeverity
{
    /// <summary>
    /// Numbered zero through six in order, Log lowest and LogException highest.
    /// </summary>
    Log = 0,
    LogDebug = 1,
    LogInfo = 2,
    LogWarning = 3,
    LogAssert = 4,
    LogError = 5,
    LogException = 6,
}
