/*
 * Message 1011 carries three counters: praisenum and luangnum as uint, and orilaudnum as ushort.
 * Data writes the msgid and then the counters in that order. Unmarshal must read them with the
 * same widths and in the same order, or every later field shifts. The outer component converts
 * Data to bytes and hands received objects to its listeners.
 */
using System;
using UnityEngine;

namespace msg_class
{ 
	public class house_praise_init_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public uint praisenum;
		public uint luangnum;
		public ushort orilaudnum;
		public Data()
		{
			msgid = 1011;
			praisenum = 0;
			luangnum = 0;
			orilaudnum = 0;

		}
		public Data(uint praisenum,uint luangnum,ushort orilaudnum)
		{
			msgid = 1011;
			this.praisenum = praisenum;
			this.luangnum = luangnum;
			this.orilaudnum = orilaudnum;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(praisenum);
			os.Marshal(luangnum);
			os.Marshal(orilaudnum);

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			praisenum = os.Unmarshal_uint();
			luangnum = os.Unmarshal_uint();
			// orilaudnum is read as a ushort to match Marshal, which writes it from a ushort
			// field.
			orilaudnum = os.Unmarshal_ushort();

			return os;
		}
		/// <summary>
		/// With 5, 2 and 1 in the counters, this gives (1011,5,2,1,), with a comma after each
		/// field.
		/// </summary>
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(praisenum).Append(',');
			sb.Append(luangnum).Append(',');
			sb.Append(orilaudnum).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1011; 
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
			// Passes the object through unchanged to every handler.
			onReciveEvent( data );
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_praise_init_s2c" + " no handle ");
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
	}// end of class house_praise_init_s2c
}// end of namespace msg_class
