/*
 * Defines the reply message with id 809, which carries a list of instancerank entries, then a
 * chapter id and a chaptertype byte, plus the IProtocol wrapper that encodes, decodes and
 * dispatches it. Unmarshal(byte[]) fills a fresh Data from the bytes, and Process passes it to all
 * registered listeners, logging instead when none exist. Data carries no auth.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_whole_instance_s2c : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 809;

		public class Data : IMarshal
		{
			public ushort msgid;
			public List<instancerank> instlist;
			public ushort chapterid;
			public byte chaptertype;
			public Data()
			{
				msgid = 809;
				instlist = new List<instancerank>();
				chapterid = 0;
				chaptertype = 0;
			}
			public Data(List<instancerank> instlist, ushort chapterid, byte chaptertype)
			{
				msgid = 809;
				this.instlist = instlist;
				this.chapterid = chapterid;
				this.chaptertype = chaptertype;
			}
			/// <summary>
			/// The instance list is written first, as a ushort count and its entries, so chapterid
			/// and chaptertype follow at a position that depends on the list.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((ushort)instlist.Count);
				foreach( instancerank v in instlist)
				{
					os.Marshal(v);
				}
				os.Marshal(chapterid);
				os.Marshal(chaptertype);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				{
					// A count of 0 skips the loop and the next ushort is read as chapterid; a
					// count of 4 reads four instancerank entries first.
					ushort instlist_size = os.Unmarshal_ushort();
					for (; instlist_size > 0; --instlist_size)
					{
						instancerank v = new instancerank();
						v.Unmarshal(os);
						instlist.Add(v);
					}
				}
				chapterid = os.Unmarshal_ushort();
				chaptertype = os.Unmarshal_byte();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach(instancerank v in instlist)
				{
					sb.Append(v).Append(',');
				}
				sb.Append(']');
				sb.Append(chapterid).Append(',');
				sb.Append(chaptertype).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_whole_instance_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		/// <summary>
		/// A new Data starts with an empty instlist, so after decoding the list holds exactly the
		/// entries read from the stream.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
