/*
 * Defines the reply message with id 807, which carries a list of chapterrank entries followed by
 * the chaptertype byte, and the IProtocol wrapper that encodes, decodes and dispatches it. Process
 * forwards each decoded Data to whatever listeners are registered at that moment. Data holds no
 * auth, so building or decoding it needs no NetworkManager.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_whole_chapter_s2c : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 807;

		public class Data : IMarshal
		{
			public ushort msgid;
			public List<chapterrank> chaptlist;
			public byte chaptertype;
			public Data()
			{
				msgid = 807;
				chaptlist = new List<chapterrank>();
				chaptertype = 0;
			}
			public Data(List<chapterrank> chaptlist, byte chaptertype)
			{
				msgid = 807;
				this.chaptlist = chaptlist;
				this.chaptertype = chaptertype;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The list is written as a ushort count and then each entry, so the reader knows
				// how many chapterrank items come before chaptertype.
				os.Marshal((ushort)chaptlist.Count);
				foreach( chapterrank v in chaptlist)
				{
					os.Marshal(v);
				}
				os.Marshal(chaptertype);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				{
					// For example, a count of 2 reads two chapterrank entries and appends them to
					// chaptlist, and the value read after them becomes chaptertype.
					ushort chaptlist_size = os.Unmarshal_ushort();
					for (; chaptlist_size > 0; --chaptlist_size)
					{
						chapterrank v = new chapterrank();
						v.Unmarshal(os);
						chaptlist.Add(v);
					}
				}
				chaptertype = os.Unmarshal_byte();
				return os;
			}
			/// <summary>
			/// Renders the list inside square brackets, with a comma after each element.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach(chapterrank v in chaptlist)
				{
					sb.Append(v).Append(',');
				}
				sb.Append(']');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_whole_chapter_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
