/*
 * Defines the request message with id 891, which carries the caller's auth, a hero id and a slot
 * id, and the IProtocol wrapper that encodes it, decodes it and dispatches decoded objects to
 * listeners. Each Data takes its auth from the NetworkManager singleton at construction, and
 * decoding fills that object in place.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class hero_gift_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 891;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong heroid;
			public int slotid;
			public Data()
			{
				msgid = 891;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				slotid = 0;
			}
			public Data(ulong heroid, int slotid)
			{
				msgid = 891;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.slotid = slotid;
			}
			/// <summary>
			/// Wire order is msgid, auth, heroid as a ulong, then slotid as a signed int; Unmarshal
			/// reads the same sequence with matching types.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(slotid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ulong();
				slotid = os.Unmarshal_int();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(heroid).Append(',');
				sb.Append(slotid).Append(',');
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
		/// <summary>
		/// Every subscribed listener receives the same object.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_gift_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		/// <summary>
		/// Starts from a new Data, so auth exists before Data.Unmarshal reads into it.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
