/// <summary>
/// Defines how much logging output is created: errors only, some information, or everything.
/// </summary>
public enum PhotonLogLevel
{
    /// <summary>
    /// Levels are ordered by verbosity from 0 to 2, so level &gt;= Informational includes Full.
    /// </summary>
    ErrorsOnly,
    Informational,
    Full
}
