/*
 * Defines message 27, a server-to-client reply that carries a single byte state after its msgid,
 * and the listener hook that delivers it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class exchange_number_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 27;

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
			// All listeners receive the same Data instance. With none registered, the reply is
			// logged as unhandled and discarded.
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:exchange_number_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public byte state;

			public Data()
			{
			 	msgid = MSGID;
			 	state = 0;
			}

			public Data(byte state)
			{
			 	this.msgid = MSGID;
			 	this.state = state;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(state);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				// msgid is read first and kept as sent, with no check against MSGID, and then the
				// one state byte is read.
				msgid = os.Unmarshal_ushort();
				state = os.Unmarshal_byte();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				// A state of 1 prints as (27,1,).
				_sb.Append(state).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		/// <summary>
		/// Only this class's Data is accepted, and any other object fails the cast.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.exchange_number_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Data here has no auth field, so decoding this reply does not touch NetworkManager.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			global::msg_class.exchange_number_s2c.Data data = new global::msg_class.exchange_number_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
