/*
 * Handles reply 552 from the server to a level join. Unmarshal(byte[]) decodes the bytes into a
 * Data holding the level id, two single-byte fields, a list of ulong npc ids, a list of items
 * drops, cur_time and reward_double. Process forwards that Data to the listeners. Marshal writes
 * the same layout in the same order, with each list preceded by a ushort count.
 */
#pragma warning disable CS0612		// obsolete member used
using System.Collections.Generic;
using UnityEngine;

namespace msg_class
{
	public class join_instance_level_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 552;
		public static ushort GetMsgId(){ return MSGID; }
		private event ProtocolDelegate onReciveEvent;
		public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
		public void RemoveReciveListener(ProtocolDelegate p){ onReciveEvent -= p; }
		/// <summary>
		/// Listeners receive the decoded Data typed as object and must cast it. With no listener
		/// the reply is only logged.
		/// </summary>
		public void Process(object data){
			if(onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:join_instance_level_s2c no handle ");
		}
		public byte[] Marshal(object data){
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream){
			// The default constructor gives empty lists, so after decoding they contain only what
			// the stream held.
			Data tmpData = new Data();
			tmpData.Unmarshal(new OctetsStream(new Octets(stream)));
			return tmpData;
		}

		public class Data : IMarshal{
			public ushort msgid;
			public uint levelid;
			public byte used_times;
			public byte rand_select;
			public List<ulong> npcids;
			public List<items> dropitems;
			public uint cur_time;
			public ushort reward_double;
			public Data() {
				msgid = 552;
				levelid = 0;
				used_times = 0;
				rand_select = 0;
				npcids = new List<ulong>();
				dropitems = new List<items>();
				cur_time = 0;
				reward_double = 0;
			}
			public Data(uint levelid, byte used_times, byte rand_select, List<ulong> npcids, List<items> dropitems, uint cur_time, ushort reward_double) {
				msgid = 552;
				this.levelid = levelid;
				this.used_times = used_times;
				this.rand_select = rand_select;
				this.npcids = npcids;
				this.dropitems = dropitems;
				this.cur_time = cur_time;
				this.reward_double = reward_double;
			}

			/// <summary>
			/// Layout is msgid, levelid, used_times, rand_select, the npc count and ids, the drop
			/// count and items, cur_time, reward_double. Each count is written as ushort, so each
			/// list must stay within 65535 entries.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os){
				os.Marshal(msgid);
				os.Marshal(levelid);
				os.Marshal(used_times);
				os.Marshal(rand_select);
				os.Marshal((ushort)npcids.Count);
				for (var i = 0; i < npcids.Count; i++)
				{
					os.Marshal(npcids[i]);
				}
				os.Marshal((ushort)dropitems.Count);
				for (var i = 0; i < dropitems.Count; i++)
				{
					os.Marshal(dropitems[i]);
				}
				os.Marshal(cur_time);
				os.Marshal(reward_double);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os){
				msgid = os.Unmarshal_ushort();
				levelid = os.Unmarshal_uint();
				used_times = os.Unmarshal_byte();
				rand_select = os.Unmarshal_byte();
				// The count is read as ushort and widened to int. A count of 0 skips the loop and
				// leaves the list empty.
				int npcidsSize = os.Unmarshal_ushort();
				while (npcidsSize > 0)
				{ 
					ulong v = os.Unmarshal_ulong();
					npcids.Add(v);
					npcidsSize --; 
				}
				int dropitemsSize = os.Unmarshal_ushort();
				// Each drop is a fresh items object that reads its own fields from the shared
				// stream, so the stream has moved past it before the next one is read.
				while (dropitemsSize > 0)
				{ 
					items v = new items();
					v.Unmarshal(os);
					dropitems.Add(v);
					dropitemsSize --; 
				}
				cur_time = os.Unmarshal_uint();
				reward_double = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// Example: level 3, used 1, select 0, npc [9], no drops, time 100 and double 2 print
			/// (552,3,1,0,[9,][]100,2,).
			/// </summary>
			public override string ToString( ){
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(levelid).Append(',');
				sb.Append(used_times).Append(',');
				sb.Append(rand_select).Append(',');
				sb.Append('[');
				for (var i = 0; i < npcids.Count; i++)
				{
					sb.Append(npcids[i]).Append(',');
				}
				sb.Append(']');
				sb.Append('[');
				for (var i = 0; i < dropitems.Count; i++)
				{
					sb.Append(dropitems[i]).Append(',');
				}
				sb.Append(']');
				sb.Append(cur_time).Append(',');
				sb.Append(reward_double).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
	}
}
