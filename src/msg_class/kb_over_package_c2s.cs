/*
 * Builds message 9032, a request that sends an auth block and a list of kb_item_proto count
 * records. The constructors set msgid and then fetch the auth block for it from the NetworkManager
 * singleton. Encoding writes msgid, auth, a 16-bit list length and then each record. Decoding
 * reads the same sequence and appends one new kb_item_proto per counted entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_over_package_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public List<kb_item_proto> itemlist;
	
			public Data()
			{
		 msgid= 9032;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				itemlist = new List<kb_item_proto>();
			}
	
			public Data(List<kb_item_proto> itemlist)
			{
		 msgid= 9032;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				// The list is stored by reference, so later changes by the caller show up when the
				// Data is marshalled.
				this.itemlist = itemlist;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal((ushort)itemlist.Count);
				foreach (kb_item_proto tempVal in itemlist)
				{
					os.Marshal(tempVal);
				}
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				// Reading the ushort into an int lets the loop count down past 0 to -1 without
				// wrapping; each pass consumes one record from the stream.
				int count_itemlist = os.Unmarshal_ushort();
				while (count_itemlist-- > 0)
				{
					kb_item_proto tempVal = new kb_item_proto();
					tempVal.Unmarshal(os);
					itemlist.Add(tempVal);
				}
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				// Records print inside brackets, each followed by a comma, e.g. [(1,2,0,0,),].
				sb.Append(auth).Append(',');
				sb.Append('[');
				foreach (kb_item_proto tempVal in itemlist)
				{
					sb.Append(tempVal).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9032;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_over_package_c2s no handle ");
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
