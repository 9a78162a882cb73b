/*
 * Defines message 592, a server-to-client reply whose payload is only its msgid, together with the
 * listener hook that forwards the decoded reply to game code through Process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class equip_off_weanpon_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 592;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent = (ProtocolDelegate)Delegate.Combine(this.onReciveEvent, p);
		}

		public void RemoveReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent = (ProtocolDelegate)Delegate.Remove(this.onReciveEvent, p);
		}

		public void Process(object data)
		{
			// Invokes every registered listener in order with the same Data object. If there are
			// none, the reply is only logged through NGUIDebug and then dropped.
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:equip_off_weanpon_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;

			public Data()
			{
			 	msgid = MSGID;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				// msgid is overwritten from the stream without being compared to MSGID.
				msgid = os.Unmarshal_ushort();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				// A received reply prints as (592,).
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		/// <summary>
		/// The object argument must be this class's Data, because any other type fails the cast
		/// with an InvalidCastException.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.equip_off_weanpon_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.equip_off_weanpon_s2c.Data data = new global::msg_class.equip_off_weanpon_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
