/*
 * Carries message 9033, a reply holding a list of kb_item records, between raw bytes and
 * listeners. The list is encoded as a 16-bit count followed by each record in list order.
 * Unmarshal rebuilds it by decoding that many kb_item values into a new Data, and Process passes
 * the result to the subscribed delegates.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_over_package_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public List<kb_item> itemlist;
	
			public Data()
			{
		 msgid= 9033;
				itemlist = new List<kb_item>();
			}
	
			public Data(List<kb_item> itemlist)
			{
		 msgid= 9033;
				// Unlike the default constructor, this one keeps the caller's list reference; a
				// null list makes Marshal throw NullReferenceException at itemlist.Count.
				this.itemlist = itemlist;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal((ushort)itemlist.Count);
				foreach (kb_item tempVal in itemlist)
				{
					os.Marshal(tempVal);
				}
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				int count_itemlist = os.Unmarshal_ushort();
				while (count_itemlist-- > 0)
				{
					kb_item tempVal = new kb_item();
					tempVal.Unmarshal(os);
					// Records are appended, so decoding into a Data that already holds items keeps
					// the earlier ones ahead of the new ones.
					itemlist.Add(tempVal);
				}
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach (kb_item tempVal in itemlist)
				{
					sb.Append(tempVal).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9033;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener( ProtocolDelegate p )
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p )
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_over_package_s2c no handle ");
				return;
			}
			onReciveEvent(data);
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data pdata = (Data)data;
			pdata.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}
} // namespace msg_class
