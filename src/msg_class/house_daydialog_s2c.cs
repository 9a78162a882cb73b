/*
 * Message 1016 is a list of dialog entries, sent as a ushort count followed by each dialog's own
 * encoding. The nested Data holds the list and encodes or decodes it. The outer component converts
 * between Data and byte arrays and routes decoded messages to its listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{ 
	public class house_daydialog_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public List <dialog> statelist;
		public Data()
		{
			msgid = 1016;
			statelist = new List<dialog>();

		}
		/// <summary>
		/// Keeps the caller's list itself rather than a copy, so any changes made to that list
		/// before Marshal runs are sent.
		/// </summary>
		public Data(List <dialog> statelist)
		{
			msgid = 1016;
			this.statelist = statelist;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal((ushort)statelist.Count);
			foreach(dialog v in statelist)
			{
				os.Marshal(v);
			}

			return os;
		}
		/// <summary>
		/// Appends to statelist, so this is meant for a newly built Data. Decoding twice into one
		/// object would leave both sets of entries in the list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			int size_statelist = (int)os.Unmarshal_ushort();
			while(size_statelist-- > 0)
			{
				dialog v = new dialog();
				v.Unmarshal(os);
				statelist.Add(v);
			}

			return os;
		}
		/// <summary>
		/// Produces text like (1016,[a,b,]), where a and b are each dialog's own ToString, with a
		/// comma after every item.
		/// </summary>
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append('[');
			foreach(dialog v in statelist)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1016; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_daydialog_s2c" + " no handle ");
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
	}// end of class house_daydialog_s2c
}// end of namespace msg_class
