/*
 * Defines protocol 604, a server-to-client message carrying one hero_skill structure. Data writes
 * the message id and then the skill, and reads them back in that order. The outer class converts
 * to and from bytes and passes decoded messages to subscribed listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	/// <summary>
	/// 英雄技能修改
	/// </summary>
	public class up_skill_level_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 604;

		public class Data : IMarshal
		{
			public ushort msgid;
			public hero_skill skill;

			/// <summary>
			/// An empty hero_skill is created up front because Unmarshal decodes into this existing
			/// instance rather than constructing one.
			/// </summary>
			public Data()
			{
				this.msgid = MSGID;
				this.skill = new hero_skill();
			}

			public Data(hero_skill skill)
			{
				this.msgid = MSGID;
				this.skill = skill;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				os.Marshal(this.skill);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				// The skill decodes itself from the stream position right after msgid, so its own
				// field order determines the rest of the layout.
				this.skill.Unmarshal(os);
				return os;
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.skill).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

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
		
		/// <summary>
		/// With no subscriber, the decoded skill update is only logged and then discarded.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:up_skill_level_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data msg = (Data)data;
			msg.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			OctetsStream os = new OctetsStream(new Octets(stream));
			msg.Unmarshal(os);
			return msg;
		}
	}
}
