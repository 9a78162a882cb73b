/// <summary>
/// Options for matchmaking rules for random room joins.
/// </summary>
public enum MatchmakingMode : byte
{
    /// <summary>
    /// These byte values go into the matchmaking request, so keep them unchanged.
    /// </summary>
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2,
}
