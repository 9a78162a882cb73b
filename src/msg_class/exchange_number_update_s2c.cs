/*
 * Defines message 29, a server-to-client reply carrying a byte state and a string number, and the
 * hook that forwards the decoded reply to registered listeners.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class exchange_number_update_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 29;

		private event ProtocolDelegate onReciveEvent;

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener(ProtocolDelegate p)
		{
			this.onReciveEvent = (ProtocolDelegate)Delegate.Combine(this.onReciveEvent, p);
		}

		/// <summary>
		/// Removing a delegate that was never added leaves the chain unchanged. Removing the last
		/// one sets the chain back to null, so Process logs again.
		/// </summary>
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
					"!!!!!!!! error: s2c  msgname:exchange_number_update_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public byte state;
			public string number;

			public Data()
			{
			 	msgid = MSGID;
			 	state = 0;
			 	// number starts as String.Empty, so a Data that is never filled still prints and
			 	// marshals a non-null number.
			 	number = String.Empty;
			}

			public Data(byte state, string number)
			{
			 	this.msgid = MSGID;
			 	this.state = state;
			 	this.number = number;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				// State is written before number here, the reverse of the request's layout, and
				// Unmarshal reads them in the same state-then-number order.
				os.Marshal(state);
				os.Marshal(number);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				state = os.Unmarshal_byte();
				number = os.Unmarshal_string();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(state).Append(",");
				// For example, state 0 and number A1 print as (29,0,A1,).
				_sb.Append(number).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.exchange_number_update_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.exchange_number_update_s2c.Data data = new global::msg_class.exchange_number_update_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
