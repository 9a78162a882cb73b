/*
 * Message 1021 sends an ownerid after the msgid and an auth value from NetworkManager. Data writes
 * the msgid, auth and ownerid (as a ulong) in that order and reads them back the same way. The
 * outer component converts Data to bytes and dispatches decoded objects to its listeners.
 */
using System;
using UnityEngine;

namespace msg_class
{ 
	public class house_visit_c2s : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public ulong ownerid;
		public Data()
		{
			msgid = 1021;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			ownerid = 0;

		}
		public Data(ulong ownerid)
		{
			msgid = 1021;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			this.ownerid = ownerid;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(ownerid);

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// ownerid is read as a ulong to match the 64-bit value that Marshal writes.
			ownerid = os.Unmarshal_ulong();

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			// With ownerid 42 the text reads (1021,a,42,), where a is auth's own text.
			sb.Append(ownerid).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1021; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_visit_c2s" + " no handle ");
		}
	}
	public byte[] Marshal(System.Object data)
	{
		OctetsStream stream = new OctetsStream ();
		// Throws InvalidCastException if data is not this class's Data.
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
	}// end of class house_visit_c2s
}// end of namespace msg_class
