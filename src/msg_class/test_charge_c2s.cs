/*
 * Defines protocol 732, a client-to-server message that sends a charge id and a charge amount
 * together with an auth block. Data holds the fields and writes or reads them in a fixed order:
 * id, auth, charge id, then amount. The outer class turns a Data into bytes through an
 * OctetsStream, rebuilds one from bytes, and hands decoded objects to registered listeners through
 * Process.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	/// <summary>
	/// 角色充值成功
	/// </summary>
	public class test_charge_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 732;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ushort chargeid;
			public ushort chargemoney;

			/// <summary>
			/// Both constructors fetch the auth block from the NetworkManager singleton for this
			/// message id, so decoding through Unmarshal(byte[]) also needs that singleton to
			/// exist.
			/// </summary>
			public Data()
			{
				this.msgid = MSGID;
				this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
				this.chargeid = 0;
				this.chargemoney = 0;
			}

			public Data(ushort chargeid, ushort chargemoney)
			{
				this.msgid = MSGID;
				this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
				this.chargeid = chargeid;
				this.chargemoney = chargemoney;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				os.Marshal(this.auth);
				os.Marshal(this.chargeid);
				os.Marshal(this.chargemoney);
				return os;
			}

			/// <summary>
			/// Fields are read in the same order Marshal wrote them, and auth is filled in place on
			/// the instance the constructor obtained.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				this.chargeid = os.Unmarshal_ushort();
				this.chargemoney = os.Unmarshal_ushort();
				return os;
			}

			/// <summary>
			/// For chargeid 5 and chargemoney 30 this yields "(732,&lt;auth text&gt;,5,30,)", with
			/// a comma after every field including the last.
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(this.auth).Append(',');
				sb.Append(this.chargeid).Append(',');
				sb.Append(this.chargemoney).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:test_charge_c2s no handle ");
		}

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
