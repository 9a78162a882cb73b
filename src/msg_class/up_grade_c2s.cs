/*
 * Defines protocol 602, a client-to-server request carrying an auth block and a 64-bit hero id.
 * Data lays these out as msgid, auth, heroid and reads them back in that order. The outer class
 * wraps the encoding in byte-array Marshal and Unmarshal and dispatches decoded objects through
 * its private event.
 */
using System;
using System.Text;
using UnityEngine;

namespace msg_class
{
	/// <summary>
	/// 角色升级
	/// </summary>
	public class up_grade_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 602;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public UInt64 heroid;

			/// <summary>
			/// Both constructors take the auth block from the NetworkManager singleton for message
			/// id 602, including the parameterless one that Unmarshal(byte[]) uses for decoding.
			/// </summary>
			public Data()
			{
				this.msgid = MSGID;
				this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
				this.heroid = 0;
			}

			public Data(UInt64 heroid)
			{
				this.msgid = MSGID;
				this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
				this.heroid = heroid;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				os.Marshal(this.auth);
				os.Marshal(this.heroid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				this.heroid = os.Unmarshal_ulong();
				return os;
			}

			/// <summary>
			/// For heroid 7 this yields "(602,&lt;auth text&gt;,7,)", with a comma after every
			/// field.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.auth).Append(',');
				sb.Append(this.heroid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:up_grade_c2s no handle ");
		}

		/// <summary>
		/// data must be this class's Data; any other object makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data msg = (Data)data;
			msg.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			OctetsStream os = new OctetsStream(new Octets(stream));
			msg.Unmarshal(os);
			return msg;
		}
	}
}
