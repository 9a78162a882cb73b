/*
 * Defines the reply message with id 801, which echoes rank type, rank count, instance id and
 * charptype and carries a list of rank entries, plus the IProtocol wrapper that encodes, decodes
 * and dispatches it. Unmarshal(byte[]) creates an empty Data and fills it from the bytes, and
 * Process passes the result to all registered listeners. Unlike the request, Data holds no auth,
 * so building it does not touch NetworkManager.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_rank_s2c : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 801;

		public class Data : IMarshal
		{
			public ushort msgid;
			public byte ranktype;
			public ushort ranknum;
			public uint instanceid;
			public List<rank> ranks;
			public uint charptype;
			public Data()
			{
				msgid = 801;
				ranktype = 0;
				ranknum = 0;
				instanceid = 0;
				ranks = new List<rank>();
				charptype = 0;
			}
			public Data(byte ranktype, ushort ranknum, uint instanceid, List<rank> ranks, uint charptype)
			{
				msgid = 801;
				this.ranktype = ranktype;
				this.ranknum = ranknum;
				this.instanceid = instanceid;
				this.ranks = ranks;
				this.charptype = charptype;
			}
			/// <summary>
			/// The list goes out as a ushort count followed by each rank, placed between instanceid
			/// and charptype; Unmarshal depends on that count to know where charptype starts.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(ranktype);
				os.Marshal(ranknum);
				os.Marshal(instanceid);
				os.Marshal((ushort)ranks.Count);
				foreach( rank v in ranks)
				{
					os.Marshal(v);
				}
				os.Marshal(charptype);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				ranktype = os.Unmarshal_byte();
				ranknum = os.Unmarshal_ushort();
				instanceid = os.Unmarshal_uint();
				{
					// With a count of 3 the loop runs three times, appending three rank entries
					// before charptype is read; a count of 0 skips the loop. Entries are appended
					// to ranks, which the parameterless constructor leaves empty.
					ushort ranks_size = os.Unmarshal_ushort();
					for (; ranks_size > 0; --ranks_size)
					{
						rank v = new rank();
						v.Unmarshal(os);
						ranks.Add(v);
					}
				}
				charptype = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(ranktype).Append(',');
				sb.Append(ranknum).Append(',');
				sb.Append(instanceid).Append(',');
				sb.Append('[');
				foreach(rank v in ranks)
				{
					sb.Append(v).Append(',');
				}
				sb.Append(']');
				sb.Append(charptype).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_rank_s2c no handle ");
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
