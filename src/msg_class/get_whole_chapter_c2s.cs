/*
 * Defines the request message with id 806, which carries the caller's auth and a single
 * chaptertype byte, and the IProtocol wrapper that encodes it, decodes it and hands decoded
 * objects to registered listeners. Both Data constructors take auth from the NetworkManager
 * singleton for this id, and decoding reuses that object by reading into it.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class get_whole_chapter_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 806;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public byte chaptertype;
			public Data()
			{
				msgid = 806;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				chaptertype = 0;
			}
			public Data(byte chaptertype)
			{
				msgid = 806;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.chaptertype = chaptertype;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(chaptertype);
				return os;
			}
			/// <summary>
			/// The read order msgid, auth, chaptertype mirrors Marshal; changing one side without
			/// the other shifts every later field.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				chaptertype = os.Unmarshal_byte();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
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
		/// <summary>
		/// Invokes every listener added through AddReciveListener with the same object; with none,
		/// the message is only logged.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:get_whole_chapter_c2s no handle ");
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
