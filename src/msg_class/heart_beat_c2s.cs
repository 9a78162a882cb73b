/*
 * Defines the request message with id 107, whose body is just its id and the caller's auth, and
 * the IProtocol wrapper that encodes it, decodes it and dispatches decoded objects to listeners.
 * Data has only a parameterless constructor, which takes auth from the NetworkManager singleton
 * for this id.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class heart_beat_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 107;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public Data()
			{
				msgid = 107;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				return os;
			}
			/// <summary>
			/// Decoding reads msgid and then fills the auth object the constructor stored, so the
			/// Data must come from that constructor.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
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
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:heart_beat_c2s no handle ");
			}
		}
		/// <summary>
		/// Casts to Data and returns the bytes of msgid followed by auth.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
