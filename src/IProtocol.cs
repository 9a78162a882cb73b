/*
 * Protocol contract: byte conversion both ways, processing, and listener registration with
 * callbacks taking untyped data.
 */
using System;

public delegate void ProtocolDelegate(object data);

public interface IProtocol
{
    void AddReciveListener(ProtocolDelegate p);
    void RemoveReciveListener(ProtocolDelegate p);
    void Process(System.Object data);
    byte[] Marshal(System.Object data);
    System.Object Unmarshal(byte[] stream);
}
