/*
 * Defines message 26, a client-to-server request that sends a string number with a ulong role id
 * and a ushort server id, preceded by an http_auth block, plus a listener hook. The Data
 * constructor looks up auth for MSGID through the NetworkManager singleton. Marshal writes msgid,
 * auth, number, roleid and serverid in that order, and Unmarshal reads them back the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class exchange_number_c2s : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 26;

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
					"!!!!!!!! error: s2c  msgname:exchange_number_c2s no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string number;
			public ulong roleid;
			public ushort serverid;

			public Data()
			{
			 	msgid = MSGID;
			 	auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	// number starts as String.Empty, so a default Data has a non-null string to
			 	// marshal and print.
			 	number = String.Empty;
			 	roleid = 0;
			 	serverid = 0;
			}

			public Data(string number, ulong roleid, ushort serverid)
			{
			 	this.msgid = MSGID;
			 	this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	// This constructor stores number exactly as given, and that value is what
			 	// os.Marshal(number) later receives.
			 	this.number = number;
			 	this.roleid = roleid;
			 	this.serverid = serverid;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(number);
				os.Marshal(roleid);
				os.Marshal(serverid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the constructor's http_auth instance. The order auth, number, roleid,
				// serverid must mirror Marshal.
				auth.Unmarshal(os);
				number = os.Unmarshal_string();
				roleid = os.Unmarshal_ulong();
				serverid = os.Unmarshal_ushort();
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
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.exchange_number_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.exchange_number_c2s.Data data = new global::msg_class.exchange_number_c2s.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
