/*
 * Declares an internal exception type with only a parameterless constructor.
 */
using System;
using System.Net.Sockets;

#region message exception define
internal class MarshalException : Exception
{
    public MarshalException()
    {
    }
}
#endregion message exception define
