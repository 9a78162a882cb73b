/*
 * Defines message 728, a client-to-server request whose whole payload is msgid plus an http_auth
 * block, and a listener hook.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class first_charge_reward_c2s : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 728;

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
					"!!!!!!!! error: s2c  msgname:first_charge_reward_c2s no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;

			public Data()
			{
			 	msgid = MSGID;
			 	// The only data this request carries is the auth fetched here for MSGID from the
			 	// NetworkManager singleton, which is why there is no constructor that takes
			 	// arguments.
			 	auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Fills the constructor's auth object in place, so the stream must hold the auth
				// right after msgid.
				auth.Unmarshal(os);
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				// Prints as (728,<auth>,), with the auth text coming from http_auth's ToString.
				_sb.Append(auth).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		/// <summary>
		/// Throws InvalidCastException for any object other than this class's Data.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.first_charge_reward_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.first_charge_reward_c2s.Data data = new global::msg_class.first_charge_reward_c2s.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
