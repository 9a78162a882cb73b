/// <summary>
/// Collection of "Raise Event" requests "targets" options. 
/// These define who gets your event. Note: You can't combined these options.
/// </summary>
public enum PhotonTargets
{
    /// <summary> Sends the event to all clients in the same room. </summary>
    All,

    /// <summary> Sends the event to all other clients in the same room. </summary>
    Others,

    /// <summary> Sends the event to the master client only. </summary>
    MasterClient,

    /// <summary> Sends the event to all clients in the same room and buffers it. </summary>
    AllBuffered,

    /// <summary> Sends the event to all other clients in the same room and buffers it. </summary>
    OthersBuffered,
}
