/*
 * Defines message 573, a server-to-client reply that carries a ushort wallid and an int signid
 * after its msgid, plus the listener hook that hands the decoded Data to game code.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class fenming_wall_s2c : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 573;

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
			// If no listener is attached, the reply is lost after an NGUIDebug log line, so a
			// listener has to be registered before the reply arrives.
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:fenming_wall_s2c no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public ushort wallid;
			public int signid;

			public Data()
			{
			 	msgid = MSGID;
			 	wallid = 0;
			 	signid = 0;
			}

			public Data(ushort wallid, int signid)
			{
			 	this.msgid = MSGID;
			 	this.wallid = wallid;
			 	this.signid = signid;
			}

			/// <summary>
			/// Uses the same field order as the request but without auth. Unmarshal reads msgid,
			/// wallid and signid back by position.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(wallid);
				os.Marshal(signid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				wallid = os.Unmarshal_ushort();
				signid = os.Unmarshal_int();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(wallid).Append(",");
				// A reply for wallid 3 and signid 40 prints as (573,3,40,).
				_sb.Append(signid).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.fenming_wall_s2c.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		/// <summary>
		/// Constructs Data without touching NetworkManager, because this payload has no auth field.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			global::msg_class.fenming_wall_s2c.Data data = new global::msg_class.fenming_wall_s2c.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
