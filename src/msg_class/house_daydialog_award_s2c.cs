/*
 * Message 1018 carries an index, a heroid, a state byte and a list of awarditem entries. Data
 * writes the msgid, the three bytes, a ushort count, then each awarditem. Unmarshal reads them
 * back in that order and builds a fresh awarditem for each counted entry. The outer component
 * wraps this in byte arrays and hands decoded objects to whoever registered through
 * AddReciveListener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{ 
	public class house_daydialog_award_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public byte index;
		public byte heroid;
		public byte state;
		public List <awarditem> award;
		public Data()
		{
			msgid = 1018;
			index = 0;
			heroid = 0;
			state = 0;
			award = new List<awarditem>();

		}
		public Data(byte index,byte heroid,byte state,List <awarditem> award)
		{
			msgid = 1018;
			this.index = index;
			this.heroid = heroid;
			this.state = state;
			this.award = award;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(index);
			os.Marshal(heroid);
			os.Marshal(state);
			// The count is sent as 16 bits, so at most 65535 awards can be sent and read back
			// intact.
			os.Marshal((ushort)award.Count);
			foreach(awarditem v in award)
			{
				os.Marshal(v);
			}

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			index = os.Unmarshal_byte();
			heroid = os.Unmarshal_byte();
			state = os.Unmarshal_byte();
			int size_award = (int)os.Unmarshal_ushort();
			// The post-decrement runs the body exactly size_award times, and a count of zero
			// leaves the list empty.
			while(size_award-- > 0)
			{
				awarditem v = new awarditem();
				v.Unmarshal(os);
				award.Add(v);
			}

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(index).Append(',');
			sb.Append(heroid).Append(',');
			sb.Append(state).Append(',');
			sb.Append('[');
			foreach(awarditem v in award)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1018; 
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
	/// <summary>
	/// Runs every registered handler with the decoded object. When no handler is registered, it
	/// only logs the message name.
	/// </summary>
	public void Process( System.Object data )
	{
		if ( onReciveEvent != null)
		{
			onReciveEvent( data );
		}
		else
		{
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_daydialog_award_s2c" + " no handle ");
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
		// A new Data starts with an empty award list, so decoded entries are never mixed with
		// earlier ones.
		Data data = new Data();
		data.Unmarshal( new OctetsStream( new Octets(stream)));
		return data;
	}
	#endregion
	}// end of class house_daydialog_award_s2c
}// end of namespace msg_class
