/*
 * Defines protocol 733, a server-to-client reply holding a gold value and a result code. Data
 * encodes msgid, gold and result in that fixed order and decodes them back the same way. The outer
 * class wraps this in byte-array Marshal and Unmarshal and forwards decoded replies to whatever
 * ProtocolDelegate handlers are subscribed.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class test_charge_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 733;

		public class Data : IMarshal
		{
			public ushort msgid;
			public ushort gold;
			public ushort result;		//错误码

			public Data()
			{
				this.msgid = MSGID;
				this.gold = 0;
				this.result = 0;
			}

			public Data(ushort gold, ushort result)
			{
				this.msgid = MSGID;
				this.gold = gold;
				this.result = result;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				os.Marshal(this.gold);
				os.Marshal(this.result);
				return os;
			}

			/// <summary>
			/// The order must mirror Marshal exactly because the stream carries no field tags, so
			/// swapping the gold and result lines would silently exchange their values.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				this.gold = os.Unmarshal_ushort();
				this.result = os.Unmarshal_ushort();
				return os;
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.gold).Append(',');
				sb.Append(this.result).Append(',');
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
		/// With no subscribers the reply is not kept; only a debug log line is written.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:test_charge_s2c no handle ");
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
