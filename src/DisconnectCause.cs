using System;
using ExitGames.Client.Photon;


/// <summary>
/// Options for the reason of a disconnect. Automatically sent by the client lib under certain circumstances, if applicable.
/// </summary>
public enum DisconnectCause
{
    /// <summary>
    /// Connecting to the Photon server failed. Either there is no server running on the target address and port or the network is disconnected.
    /// </summary>
    ExceptionOnConnect = StatusCode.ExceptionOnConnect,

    /// <summary>
    /// Connecting to the server failed for security reasons.
    /// </summary>
    SecurityExceptionOnConnect = 1022,

    /// <summary>
    /// TimeoutDisconnect and DisconnectByClientTimeout share 1040. A switch cannot have a case for
    /// both, and ToString of 1040 may return either name.
    /// </summary>
    [Obsolete("Replaced by clearer: DisconnectByClientTimeout")]
    TimeoutDisconnect = 1040,

    /// <summary>
    /// The client detected a timeout of the connection.
    /// </summary>
    DisconnectByClientTimeout = 1040,

    /// <summary>
    /// An exception occurred while receiving data.
    /// </summary>
    InternalReceiveException = 1039,

    /// <summary>
    /// DisconnectByServer and DisconnectByServerTimeout share 1041. Compare against the newer name,
    /// since both names match the same value.
    /// </summary>
    [Obsolete("Replaced by clearer: DisconnectByServerTimeout")]
    DisconnectByServer = 1041,

    /// <summary>
    /// Client was disconnected by server due to timeout.
    /// </summary>
    DisconnectByServerTimeout = 1041,

    /// <summary>
    /// The server disconnected this client by its own logic.
    /// </summary>
    DisconnectByServerLogic = 1043,

    /// <summary>
    /// The server disconnected this client because its user limit was reached.
    /// </summary>
    DisconnectByServerUserLimit = 1042,

    /// <summary>
    /// Exceptions in the .Send or .Receive methods are caught and cause a disconnect. One possible cause is that .Send is called before the connection is established.
    /// </summary>
    Exception = StatusCode.Exception,

    /// <summary>
    /// Client can't connect to the server as it's not authorized for the selected region.
    /// </summary>
    InvalidRegion = 32756,

    /// <summary>
    /// The maximum number of concurrent users was reached.
    /// </summary>
    MaxCcuReached = 32757,
}
