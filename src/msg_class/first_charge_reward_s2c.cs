/*
 * Defines message 729, a server-to-client reply carrying one byte result after its msgid, and the
 * listener hook that passes it on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class first_charge_reward_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 729;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p)
		{
			// Combine starts from a null chain, so the first listener becomes the whole chain, and
			// Process then stops logging the unhandled message.
			this.onReciveEvent = (ProtocolDelegate)Delegate.Combine(this.onReciveEvent, p);
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent = (ProtocolDelegate)Delegate.Remove(this.onReciveEvent, p);
		}

		public void Process(object data)
		{
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:first_charge_reward_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public byte result;

			public Data()
			{
			 	// msgid is set to MSGID here, so a Data built for sending carries 729.
			 	msgid = MSGID;
			 	result = 0;
			}

			public Data(byte result)
			{
			 	this.msgid = MSGID;
			 	this.result = result;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(result);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				// Reads msgid and then result by position. msgid keeps whatever value the sender
				// wrote.
				msgid = os.Unmarshal_ushort();
				result = os.Unmarshal_byte();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				// A result of 0 prints as (729,0,).
				_sb.Append(result).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.first_charge_reward_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Returns the filled Data typed as object, so callers cast it back to this class's Data.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			global::msg_class.first_charge_reward_s2c.Data data = new global::msg_class.first_charge_reward_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
