/*
 * Carries message 9012, a reply listing newly obtained items as kb_item records. On the wire the
 * list is a 16-bit count followed by that many kb_item encodings. Unmarshal reads the count, then
 * decodes that many records in turn and appends each to newlist. Process hands the decoded Data to
 * registered listeners.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_obtain_item_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public List<kb_item> newlist;
	
			public Data()
			{
		 msgid= 9012;
				newlist = new List<kb_item>();
			}
	
			public Data(List<kb_item> newlist)
			{
		 msgid= 9012;
				this.newlist = newlist;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				// The count is cast to ushort, so in the default unchecked context only its low 16
				// bits are written; the list is expected to hold at most 65535 items.
				os.Marshal((ushort)newlist.Count);
				foreach (kb_item tempVal in newlist)
				{
					os.Marshal(tempVal);
				}
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				// A count of 0 skips the loop and leaves newlist empty; the post-decrement runs
				// the body exactly count times, e.g. with values 3, 2, 1 for a count of 3.
				int count_newlist = os.Unmarshal_ushort();
				while (count_newlist-- > 0)
				{
					kb_item tempVal = new kb_item();
					tempVal.Unmarshal(os);
					newlist.Add(tempVal);
				}
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach (kb_item tempVal in newlist)
				{
					sb.Append(tempVal).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9012;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_obtain_item_s2c no handle ");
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
