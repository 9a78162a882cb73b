/*
 * Message 1015 is a list of houserecommend entries, sent as a ushort count followed by each entry.
 * Data encodes and decodes the list, creating a new houserecommend for each counted item when
 * reading. The outer component wraps Data as bytes and passes decoded objects to its listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{ 
	public class house_recommend_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public List <houserecommend> recommends;
		public Data()
		{
			msgid = 1015;
			recommends = new List<houserecommend>();

		}
		/// <summary>
		/// Stores the given list reference, so the caller and this Data share one list.
		/// </summary>
		public Data(List <houserecommend> recommends)
		{
			msgid = 1015;
			this.recommends = recommends;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal((ushort)recommends.Count);
			foreach(houserecommend v in recommends)
			{
				os.Marshal(v);
			}

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			// The count is read as an unsigned 16-bit value and widened to int. It therefore
			// ranges from 0 to 65535, and the loop always ends.
			int size_recommends = (int)os.Unmarshal_ushort();
			while(size_recommends-- > 0)
			{
				houserecommend v = new houserecommend();
				v.Unmarshal(os);
				recommends.Add(v);
			}

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append('[');
			// For two entries the text is (1015,[x,y,]), with each entry's own ToString in place
			// of x and y.
			foreach(houserecommend v in recommends)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1015; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_recommend_s2c" + " no handle ");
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
	}// end of class house_recommend_s2c
}// end of namespace msg_class
