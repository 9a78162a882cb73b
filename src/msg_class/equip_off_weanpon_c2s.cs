/*
 * Defines message 591, a client-to-server request that carries an http_auth block, a uint slot and
 * a ulong hero id, plus a listener hook. Game code builds a Data, whose constructor fetches auth
 * for MSGID from the NetworkManager singleton. Marshal(object) then writes msgid, auth, slot and
 * heroid in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class equip_off_weanpon_c2s : MonoBehaviour,IProtocol
	{
		public static readonly ushort MSGID = 591;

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
					"!!!!!!!! error: s2c  msgname:equip_off_weanpon_c2s no handle "
				});
		}

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public uint slot;
			public ulong heroid;

			public Data()
			{
			 	msgid = MSGID;
			 	// Every Data construction needs the NetworkManager singleton to be available,
			 	// including the one inside Unmarshal(byte[]).
			 	auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	slot = 0;
			 	heroid = 0;
			}

			public Data(uint slot, ulong heroid)
			{
			 	this.msgid = MSGID;
			 	this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			 	this.slot = slot;
			 	this.heroid = heroid;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(slot);
				os.Marshal(heroid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the http_auth object the constructor already obtained rather than a
				// new one, so that object must not be null. msgid is taken from the stream and is
				// not compared with MSGID.
				auth.Unmarshal(os);
				slot = os.Unmarshal_uint();
				heroid = os.Unmarshal_ulong();
				return os;
			}

			public override string ToString()
			{
				StringBuilder _sb = new StringBuilder();
				_sb.Append("(");
				_sb.Append(msgid).Append(",");
				_sb.Append(auth).Append(",");
				_sb.Append(slot).Append(",");
				_sb.Append(heroid).Append(",");
				_sb.Append(")");
				return _sb.ToString();
			}
		}

		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((global::msg_class.equip_off_weanpon_c2s.Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			global::msg_class.equip_off_weanpon_c2s.Data data = new global::msg_class.equip_off_weanpon_c2s.Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
