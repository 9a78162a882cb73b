/// <summary>
/// The kind of room operation a client uses to enter a game.
/// </summary>
internal enum JoinType
{
    /// <summary>
    /// These are explicit codes from 0 to 3. Keep them stable wherever join types are compared
    /// numerically.
    /// </summary>
    CreateGame = 0,
    JoinGame = 1,
    JoinRandomGame = 2,
    JoinOrCreateOnDemand = 3,
}
