/*
 * Message 1017 carries an index byte and a heroid byte after the msgid and an auth value that
 * NetworkManager supplies for that id. The nested Data class holds these fields and writes or
 * reads them in a fixed order. The outer component turns Data into bytes and back through
 * OctetsStream, and passes received objects to its registered listeners. Unmarshal has to read the
 * fields in the same order that Marshal writes them.
 */
using System;
using UnityEngine;

namespace msg_class
{ 
	public class house_daydialog_award_c2s : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public http_auth auth;
		public byte index;
		public byte heroid;
		public Data()
		{
			msgid = 1017;
			// Both constructors fetch auth here, so NetworkManager.instance must already exist
			// whenever a Data is built, including inside the outer Unmarshal.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			index = 0;
			heroid = 0;

		}
		public Data(byte index,byte heroid)
		{
			msgid = 1017;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			this.index = index;
			this.heroid = heroid;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(index);
			os.Marshal(heroid);

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// This reads into the auth object the constructor already made instead of creating a
			// new one, so auth must not be null at this point.
			auth.Unmarshal(os);
			index = os.Unmarshal_byte();
			heroid = os.Unmarshal_byte();

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(index).Append(',');
			sb.Append(heroid).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1017; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_daydialog_award_c2s" + " no handle ");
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
	}// end of class house_daydialog_award_c2s
}// end of namespace msg_class
