/*
 * Defines message 9015, the largest message here, which carries a ushort plot value and five
 * lists: skill ids, items, cages, scene ids and heroes. Each list goes on the wire as a ushort
 * count followed by its elements, in a fixed sequence that Marshal and Unmarshal share. Unmarshal
 * fills the lists that the parameterless constructor creates. Process hands the decoded object to
 * registered listeners.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	// 游戏初始化
	public class kb_send_init_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9015;
			public ushort plot;									//剧情
			public List<uint> skilllist;						//技能表（当前以学的技能）
			public List<kb_item> itemlist;						//背包物品列表
			public List<kb_cage> cagelist;						//笼子
			public List<uint> scenelist;						//浏览过的场景ids
			public List<kbhero> herolist;						//英雄列表
			public Data()
			{
				msgid = 9015;
				this.plot = 0;
				this.skilllist = new List<uint>();
				this.itemlist = new List<kb_item>();
				this.cagelist = new List<kb_cage>();
				this.scenelist = new List<uint>();
				this.herolist = new List<kbhero>();
			}
			/// <summary>
			/// Keeps the passed list references rather than copying them, so later changes the
			/// caller makes to those lists show up in this Data. A null list here makes Marshal
			/// throw when it reads Count.
			/// </summary>
			public Data(ushort plot,List<uint> skilllist,List<kb_item> itemlist,List<kb_cage> cagelist,List<uint> scenelist,List<kbhero> herolist)
			{
				msgid = 9015;
				this.plot = plot;
				this.skilllist = skilllist;
				this.itemlist = itemlist;
				this.cagelist = cagelist;
				this.scenelist = scenelist;
				this.herolist = herolist;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(plot);
				// Each Count is cast to ushort, so a list must hold at most 65535 entries to match
				// what is read back. A list of 65536 entries would be announced as 0.
				os.Marshal((ushort)skilllist.Count);
				foreach(uint var in skilllist)
					os.Marshal(var);
				os.Marshal((ushort)itemlist.Count);
				// Each kb_item is passed whole to os.Marshal, and Unmarshal below reads it back
				// through kb_item.Unmarshal, so the two must agree on the element's layout.
				foreach(kb_item var in itemlist)
					os.Marshal(var);
				os.Marshal((ushort)cagelist.Count);
				foreach(kb_cage var in cagelist)
					os.Marshal(var);
				os.Marshal((ushort)scenelist.Count);
				foreach(uint var in scenelist)
					os.Marshal(var);
				os.Marshal((ushort)herolist.Count);
				foreach(kbhero var in herolist)
					os.Marshal(var);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				plot = os.Unmarshal_ushort();
				// The count is read into an int and counted down to zero. A count of 0 adds
				// nothing, and each later section still starts at the right place.
				int lenskilllist = os.Unmarshal_ushort();
				for(;lenskilllist>0;--lenskilllist)
				{
					uint tmp_skilllist = os.Unmarshal_uint();
					skilllist.Add(tmp_skilllist);
				}
				int lenitemlist = os.Unmarshal_ushort();
				for(;lenitemlist>0;--lenitemlist)
				{
					// A new object is created for each element before Unmarshal fills it, so list
					// entries never share an instance.
					kb_item tmp_itemlist = new kb_item();
					tmp_itemlist.Unmarshal(os);
					itemlist.Add(tmp_itemlist);
				}
				int lencagelist = os.Unmarshal_ushort();
				for(;lencagelist>0;--lencagelist)
				{
					kb_cage tmp_cagelist = new kb_cage();
					tmp_cagelist.Unmarshal(os);
					cagelist.Add(tmp_cagelist);
				}
				int lenscenelist = os.Unmarshal_ushort();
				for(;lenscenelist>0;--lenscenelist)
				{
					uint tmp_scenelist = os.Unmarshal_uint();
					scenelist.Add(tmp_scenelist);
				}
				int lenherolist = os.Unmarshal_ushort();
				for(;lenherolist>0;--lenherolist)
				{
					kbhero tmp_herolist = new kbhero();
					tmp_herolist.Unmarshal(os);
					herolist.Add(tmp_herolist);
				}
				return os;
			}
			/// <summary>
			/// Each list appears in brackets with a comma after every element. For example, plot 2
			/// with skills 4 and 9 and empty other lists gives (9015,2,[4,9,][][][][]).
			/// </summary>
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(plot).Append(',');
	            sb.Append('[');
				foreach(uint var in skilllist)
					sb.Append(var).Append(',');
				sb.Append(']');
	            sb.Append('[');
				foreach(kb_item var in itemlist)
					sb.Append(var).Append(',');
				sb.Append(']');
	            sb.Append('[');
				foreach(kb_cage var in cagelist)
					sb.Append(var).Append(',');
				sb.Append(']');
	            sb.Append('[');
				foreach(uint var in scenelist)
					sb.Append(var).Append(',');
				sb.Append(']');
	            sb.Append('[');
				foreach(kbhero var in herolist)
					sb.Append(var).Append(',');
				sb.Append(']');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9015;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		
		private event ProtocolDelegate onReciveEvent;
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
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_send_init_s2c no handle ");
			}
		}
		
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data typedData = (Data)data;
			typedData.Marshal(os);
			return os.GetBytes();
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}
