/*
 * Defines the request message with id 894, which carries the caller's auth, a hero id, a slot id
 * and a ushort count, and the IProtocol wrapper that encodes it, decodes it and dispatches decoded
 * objects to listeners. Its layout matches hero_gift_c2s with num appended after slotid. Each Data
 * fetches auth from the NetworkManager singleton for msgid 894 when it is constructed.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class hero_gift_num_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 894;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong heroid;
			public int slotid;
			public ushort num;
			public Data()
			{
				msgid = 894;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				heroid = 0;
				slotid = 0;
				num = 0;
			}
			public Data(ulong heroid, int slotid, ushort num)
			{
				msgid = 894;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.slotid = slotid;
				this.num = num;
			}
			/// <summary>
			/// num is written last, after the signed int slotid, and Unmarshal reads it last as a
			/// ushort.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(slotid);
				os.Marshal(num);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ulong();
				slotid = os.Unmarshal_int();
				num = os.Unmarshal_ushort();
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
				sb.Append(num).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:hero_gift_num_c2s no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		/// <summary>
		/// Decodes into a new Data whose constructor has already supplied the auth object.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
