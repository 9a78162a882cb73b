/*
 * Defines message 572, a client-to-server request carrying an http_auth block, a ushort wallid and
 * an int signid, plus a listener hook. Data's constructors fetch auth for MSGID from the
 * NetworkManager singleton. Marshal writes msgid, auth, wallid and signid, and Unmarshal reads
 * them back in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class fenming_wall_c2s : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 572;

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
			// Listeners run in the order they were added. As with any multicast delegate, an
			// exception in one stops the rest.
			if (this.onReciveEvent != null)
				this.onReciveEvent.Invoke(data);
			else
				NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:fenming_wall_c2s no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ushort wallid;
			public int signid;

			public Data()
			{
			 	msgid = MSGID;
			 	auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	wallid = 0;
			 	signid = 0;
			}

			/// <summary>
			/// Both constructors fetch auth the same way, so only wallid and signid are supplied by
			/// the caller.
			/// </summary>
			public Data(ushort wallid, int signid)
			{
			 	this.msgid = MSGID;
			 	this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	this.wallid = wallid;
			 	this.signid = signid;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(wallid);
				os.Marshal(signid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// auth is filled in place, so the instance fetched by the constructor must exist
				// before the remaining fields are read.
				auth.Unmarshal(os);
				wallid = os.Unmarshal_ushort();
				signid = os.Unmarshal_int();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(auth).Append(",");
				_sb.Append(wallid).Append(",");
				_sb.Append(signid).Append(",");
				// With wallid 3 and signid 40, the output is (572,<auth>,3,40,).
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.fenming_wall_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.fenming_wall_c2s.Data data = new global::msg_class.fenming_wall_c2s.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
