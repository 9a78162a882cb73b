/*
 * Defines the request message with id 808, which carries the caller's auth, a chapter id and a
 * chaptertype byte, and the IProtocol wrapper that encodes it, decodes it and dispatches decoded
 * objects to listeners. Each Data fetches its auth from the NetworkManager singleton for msgid 808
 * when it is constructed.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_whole_instance_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 808;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ushort chapterid;
			public byte chaptertype;
			public Data()
			{
				msgid = 808;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				chapterid = 0;
				chaptertype = 0;
			}
			public Data(ushort chapterid, byte chaptertype)
			{
				msgid = 808;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.chapterid = chapterid;
				this.chaptertype = chaptertype;
			}
			/// <summary>
			/// Field order here is the wire layout: msgid, auth, chapterid as a ushort, then
			/// chaptertype as a byte. Unmarshal reads the same sequence.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(chapterid);
				os.Marshal(chaptertype);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				chapterid = os.Unmarshal_ushort();
				chaptertype = os.Unmarshal_byte();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(chapterid).Append(',');
				sb.Append(chaptertype).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_whole_instance_c2s no handle ");
			}
		}
		/// <summary>
		/// The argument must be a get_whole_instance_c2s.Data; any other object makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		/// <summary>
		/// Starts from a new Data, whose constructor supplies the auth object that decoding then
		/// fills.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
