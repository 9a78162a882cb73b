/// <summary>
/// Possible states a client can be in.
/// </summary>
public enum ConnectionState
{
    /// <summary>Not connected (yet)</summary>
    Disconnected,

    /// <summary>Currently trying to reach the server</summary>
    Connecting,

    /// <summary>The client is connected to a server</summary>
    Connected,

    /// <summary>Currently disconnecting from the server</summary>
    Disconnecting,

    /// <summary>Initializing the application</summary>
    InitializingApplication
}
