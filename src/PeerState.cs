/// <summary>
/// Enumaration of the PUN Loadbalancing PeerStates
/// </summary>
public enum PeerState
{
    /// <summary>
    /// Only Uninitialized has an explicit value; the rest count up by one, so Joined is 11 and
    /// ConnectedToMaster is 19, and inserting a member shifts those after it.
    /// </summary>
    Uninitialized = 0,
    PeerCreated,
    Connecting,
    Connected,
    Queued,
    Authenticated,
    JoinedLobby,
    DisconnectingFromMasterserver,
    ConnectingToGameserver,
    ConnectedToGameserver,
    Joining,
    Joined,
    Leaving,
    DisconnectingFromGameserver,
    ConnectingToMasterserver,
    ConnectedComingFromGameserver,
    QueuedComingFromGameserver,
    Disconnecting,
    Disconnected,
    ConnectedToMaster
}
