/*
 * Defines the request message with id 800, which carries the caller's auth plus a rank type, a
 * rank count, an instance id and a charptype value, and the IProtocol wrapper that turns it to and
 * from bytes. Marshal(object) casts to the nested Data and writes its fields in a fixed order.
 * Unmarshal(byte[]) builds a fresh Data and reads the fields back in that same order. Process
 * hands a decoded object to every listener added through AddReciveListener, or logs when there are
 * none.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_rank_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 800;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public byte ranktype;
			public ushort ranknum;
			public uint instanceid;
			public uint charptype;
			/// <summary>
			/// Both constructors fetch auth from the NetworkManager singleton for msgid 800, so a
			/// Data cannot be built, even for decoding, without that singleton in place.
			/// </summary>
			public Data()
			{
				msgid = 800;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				ranktype = 0;
				ranknum = 0;
				instanceid = 0;
				charptype = 0;
			}
			public Data(byte ranktype, ushort ranknum, uint instanceid, uint charptype)
			{
				msgid = 800;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.ranktype = ranktype;
				this.ranknum = ranknum;
				this.instanceid = instanceid;
				this.charptype = charptype;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(ranktype);
				os.Marshal(ranknum);
				os.Marshal(instanceid);
				os.Marshal(charptype);
				return os;
			}
			/// <summary>
			/// Reads fields in exactly the order Marshal writes them. auth is filled in place, so
			/// this relies on the object the constructor stored.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				ranktype = os.Unmarshal_byte();
				ranknum = os.Unmarshal_ushort();
				instanceid = os.Unmarshal_uint();
				charptype = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(ranktype).Append(',');
				sb.Append(ranknum).Append(',');
				sb.Append(instanceid).Append(',');
				sb.Append(charptype).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_rank_c2s no handle ");
			}
		}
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
