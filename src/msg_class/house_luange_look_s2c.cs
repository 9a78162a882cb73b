/*
 * Message 1013 is a list of houseluange entries. Data writes the msgid, a ushort count, then each
 * entry. Unmarshal reads the count and builds that many houseluange objects, each decoding its own
 * fields from the shared stream. The outer component handles the byte conversion and passes
 * decoded Data to its listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{ 
	public class house_luange_look_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public List <houseluange> luanges;
		public Data()
		{
			msgid = 1013;
			luanges = new List<houseluange>();

		}
		public Data(List <houseluange> luanges)
		{
			msgid = 1013;
			this.luanges = luanges;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The list length must fit in 16 bits, 0 to 65535, to come back unchanged.
			os.Marshal((ushort)luanges.Count);
			foreach(houseluange v in luanges)
			{
				os.Marshal(v);
			}

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			int size_luanges = (int)os.Unmarshal_ushort();
			while(size_luanges-- > 0)
			{
				// Each entry takes its fields from the same stream in sequence, so the next entry
				// starts where this one stopped.
				houseluange v = new houseluange();
				v.Unmarshal(os);
				luanges.Add(v);
			}

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append('[');
			foreach(houseluange v in luanges)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1013; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_luange_look_s2c" + " no handle ");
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
		// Decodes into a new Data, whose constructor provides an empty luanges list to append to.
		Data data = new Data();
		data.Unmarshal( new OctetsStream( new Octets(stream)));
		return data;
	}
	#endregion
	}// end of class house_luange_look_s2c
}// end of namespace msg_class
