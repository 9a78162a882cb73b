/*
 * Message 1019 sends a targetid and a msginfo string after the msgid and auth value. Data fixes
 * the field order on the stream: msgid, auth, targetid as a ulong, then msginfo as a string.
 * Unmarshal reads the fields in that same order. The outer component converts Data to bytes for
 * sending and dispatches decoded objects to its listeners.
 */
using System;
using UnityEngine;

namespace msg_class
{ 
	public class house_laud_c2s : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public ulong targetid;
		public String msginfo;
		public Data()
		{
			msgid = 1019;
			// auth is taken once, at construction, from NetworkManager for msgid 1019, and Marshal
			// later sends whatever value it holds.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			targetid = 0;
			msginfo = String.Empty;

		}
		public Data(ulong targetid,String msginfo)
		{
			msgid = 1019;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			this.targetid = targetid;
			this.msginfo = msginfo;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(targetid);
			os.Marshal(msginfo);

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// Fills the auth object created by the constructor in place, so the constructor has to
			// run first.
			auth.Unmarshal(os);
			targetid = os.Unmarshal_ulong();
			msginfo = os.Unmarshal_string();

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(targetid).Append(',');
			sb.Append(msginfo).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1019; 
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
		if ( onReciveEvent != null)
		{
			onReciveEvent( data );
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_laud_c2s" + " no handle ");
		}
	}
	public byte[] Marshal(System.Object data)
	{
		OctetsStream stream = new OctetsStream ();
		// Throws InvalidCastException when given anything other than this class's Data.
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
	}// end of class house_laud_c2s
}// end of namespace msg_class
