/*
 * Defines message 9010, which returns a list of skill ids as a ushort count followed by that many
 * uint values. Unmarshal appends the ids to the empty list a new Data starts with. Process passes
 * the result to each registered listener.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	//玩家学习技能返回
	public class kb_study_skill_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9010;
			public List<uint> skilllist;						//学到的技能
			public Data()
			{
				msgid = 9010;
				this.skilllist = new List<uint>();
			}
			public Data(List<uint> skilllist)
			{
				msgid = 9010;
				this.skilllist = skilllist;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// The ushort cast caps the announced count at 65535. A list of 65536 ids would
				// announce 0 while still writing every id.
				os.Marshal((ushort)skilllist.Count);
				foreach(uint var in skilllist)
					os.Marshal(var);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Appends rather than replaces, so calling Unmarshal on a Data that already holds
				// ids keeps the old ids ahead of the new ones.
				int lenskilllist = os.Unmarshal_ushort();
				for(;lenskilllist>0;--lenskilllist)
				{
					uint tmp_skilllist = os.Unmarshal_uint();
					skilllist.Add(tmp_skilllist);
				}
				return os;
			}
			/// <summary>
			/// Skills 3 and 8 print as (9010,[3,8,]), and an empty list prints as (9010,[]).
			/// </summary>
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append('[');
				foreach(uint var in skilllist)
					sb.Append(var).Append(',');
				sb.Append(']');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9010;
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_study_skill_s2c no handle ");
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
