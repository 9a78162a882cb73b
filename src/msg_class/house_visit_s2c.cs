/*
 * Message 1022 carries a targetid, a rolename, a level, a laudnum and a house_level, followed by
 * three lists: herodress entries, and two lists of house records called nowlist and alllist. Data
 * writes the scalar fields first and then each list as a ushort count followed by its items.
 * Unmarshal reads in exactly that order, creating new herodress and house objects for each counted
 * item. The outer component converts Data to and from byte arrays and passes decoded objects to
 * its registered listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{ 
	public class house_visit_s2c : MonoBehaviour , IProtocol
	{
	public class Data : IMarshal
	{
		public ushort msgid;
		public ulong targetid;
		public String rolename;
		public ushort level;
		public uint laudnum;
		public ushort house_level;
		public List <herodress> dresslist;
		/// <summary>
		/// nowlist and alllist have the same type and layout, so only their order on the stream
		/// tells them apart.
		/// </summary>
		public List <house> nowlist;
		public List <house> alllist;
		public Data()
		{
			msgid = 1022;
			targetid = 0;
			rolename = String.Empty;
			level = 0;
			laudnum = 0;
			house_level = 0;
			dresslist = new List<herodress>();
			nowlist = new List<house>();
			alllist = new List<house>();

		}
		/// <summary>
		/// All three lists are kept as the references passed in, not as copies.
		/// </summary>
		public Data(ulong targetid,String rolename,ushort level,uint laudnum,ushort house_level,List <herodress> dresslist,List <house> nowlist,List <house> alllist)
		{
			msgid = 1022;
			this.targetid = targetid;
			this.rolename = rolename;
			this.level = level;
			this.laudnum = laudnum;
			this.house_level = house_level;
			this.dresslist = dresslist;
			this.nowlist = nowlist;
			this.alllist = alllist;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(targetid);
			os.Marshal(rolename);
			os.Marshal(level);
			os.Marshal(laudnum);
			os.Marshal(house_level);
			// Each list gets its own 16-bit count just before its items, so each list may hold at
			// most 65535 entries.
			os.Marshal((ushort)dresslist.Count);
			foreach(herodress v in dresslist)
			{
				os.Marshal(v);
			}
			os.Marshal((ushort)nowlist.Count);
			foreach(house v in nowlist)
			{
				os.Marshal(v);
			}
			os.Marshal((ushort)alllist.Count);
			foreach(house v in alllist)
			{
				os.Marshal(v);
			}

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			targetid = os.Unmarshal_ulong();
			rolename = os.Unmarshal_string();
			level = os.Unmarshal_ushort();
			laudnum = os.Unmarshal_uint();
			house_level = os.Unmarshal_ushort();
			// A count of zero skips the loop and leaves the list empty. The next ushort read is
			// then the following list's count.
			int size_dresslist = (int)os.Unmarshal_ushort();
			while(size_dresslist-- > 0)
			{
				herodress v = new herodress();
				v.Unmarshal(os);
				dresslist.Add(v);
			}
			int size_nowlist = (int)os.Unmarshal_ushort();
			while(size_nowlist-- > 0)
			{
				// Each house reads its typeid, its own count and its zsid values, which keeps the
				// stream aligned for the next house.
				house v = new house();
				v.Unmarshal(os);
				nowlist.Add(v);
			}
			int size_alllist = (int)os.Unmarshal_ushort();
			while(size_alllist-- > 0)
			{
				house v = new house();
				v.Unmarshal(os);
				alllist.Add(v);
			}

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(targetid).Append(',');
			sb.Append(rolename).Append(',');
			sb.Append(level).Append(',');
			sb.Append(laudnum).Append(',');
			sb.Append(house_level).Append(',');
			// Each list appears in its own brackets with no comma between them. For example,
			// [a,][][b,c,] means one herodress, no house in nowlist and two in alllist.
			sb.Append('[');
			foreach(herodress v in dresslist)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append('[');
			foreach(house v in nowlist)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append('[');
			foreach(house v in alllist)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
	#region process
	public static readonly ushort MSGID = 1022; 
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
			NGUIDebug.Log("!!!!!!!! error: s2c " + " msgname:" + "house_visit_s2c" + " no handle ");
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
	}// end of class house_visit_s2c
}// end of namespace msg_class
