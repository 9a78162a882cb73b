/*
 * Defines message 28, a client-to-server request carrying an http_auth block, a string number, a
 * ulong role id, a ushort server id and a byte state, plus a listener hook. The Data constructor
 * fetches auth for MSGID from the NetworkManager singleton. Marshal and Unmarshal move the six
 * fields in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class exchange_number_update_c2s : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 28;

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
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:exchange_number_update_c2s no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string number;
			public ulong roleid;
			public ushort serverid;
			public byte state;

			public Data()
			{
			 	msgid = MSGID;
			 	// This call also runs for a Data built only to be filled by Unmarshal(byte[]), so
			 	// decoding depends on the NetworkManager singleton too.
			 	auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	number = String.Empty;
			 	roleid = 0;
			 	serverid = 0;
			 	state = 0;
			}

			public Data(string number, ulong roleid, ushort serverid, byte state)
			{
			 	this.msgid = MSGID;
			 	this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	this.number = number;
			 	this.roleid = roleid;
			 	this.serverid = serverid;
			 	this.state = state;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				// The field order msgid, auth, number, roleid, serverid, state is the wire layout.
				// Unmarshal must read in exactly this order, because fields are read back by
				// position.
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(number);
				os.Marshal(roleid);
				os.Marshal(serverid);
				os.Marshal(state);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Overwrites the existing auth object in place rather than replacing the
				// reference.
				auth.Unmarshal(os);
				number = os.Unmarshal_string();
				roleid = os.Unmarshal_ulong();
				serverid = os.Unmarshal_ushort();
				state = os.Unmarshal_byte();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(auth).Append(",");
				_sb.Append(number).Append(",");
				_sb.Append(roleid).Append(",");
				_sb.Append(serverid).Append(",");
				// For example, number A1, roleid 5, serverid 2 and state 1 print as
				// (28,<auth>,A1,5,2,1,).
				_sb.Append(state).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.exchange_number_update_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.exchange_number_update_c2s.Data data = new global::msg_class.exchange_number_update_c2s.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
