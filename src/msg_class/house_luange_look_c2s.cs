/*
 * Message 1012 is a request that holds only the msgid and an auth value obtained from
 * NetworkManager. Data writes those two fields in order and reads them back the same way. The
 * outer component turns Data into bytes and forwards decoded objects to registered listeners.
 */
using System;
using UnityEngine;

namespace msg_class
{ 
	public class house_luange_look_c2s : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public Data()
		{
			msgid = 1012;
			auth = NetworkManager.instance.GetHttpAuth(msgid);

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Fills the existing auth in place, relying on the constructor having already set it.
			auth.Unmarshal(os);

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1012; 
	public static ushort GetMsgId() 
	{
		return MSGID;
		}
	private event ProtocolDelegate onReciveEvent;
	public void AddReciveListener( ProtocolDelegate p )
	{
			onReciveEvent += p;
	}
	public void RemoveReciveListener( ProtocolDelegate p )
	{
			onReciveEvent -= p;
	}
	public void Process( System.Object data )
	{
		// Handlers run in the order they were added. With none registered, the message name is
		// only logged.
		if ( onReciveEvent != null)
		{
			onReciveEvent( data );
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_luange_look_c2s" + " no handle ");
		}
	}
	public byte[] Marshal(System.Object data)
	{
		OctetsStream stream = new OctetsStream ();
		Data temp = (Data)data;
		temp.Marshal(stream);
		return stream.GetBytes ();
	}
	public System.Object Unmarshal(byte[] stream)
	{
		Data data = new Data();
		data.Unmarshal( new OctetsStream( new Octets(stream)));
		return data;
	}
	#endregion
	}// end of class house_luange_look_c2s
}// end of namespace msg_class
