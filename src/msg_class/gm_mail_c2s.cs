/*
 * Defines the request message with id 765, which carries the caller's auth, a role id, a title
 * string and a content string, and the IProtocol wrapper that encodes it, decodes it and
 * dispatches decoded objects to listeners. Each Data takes its auth from the NetworkManager
 * singleton at construction. Unmarshal(byte[]) decodes into a fresh Data, so that auth object is
 * filled in place.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class gm_mail_c2s : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 765;

		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public long roleid;
			public string title;
			public string content;
			public Data()
			{
				msgid = 765;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				roleid = 0;
				// The parameterless constructor leaves both strings empty rather than null;
				// Unmarshal then replaces them with the decoded values.
				title = string.Empty;
				content = string.Empty;
			}
			public Data(long roleid, string title, string content)
			{
				msgid = 765;
				auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.roleid = roleid;
				this.title = title;
				this.content = content;
			}
			/// <summary>
			/// Order is msgid, auth, roleid as a long, title, then content. Title must come before
			/// content on both sides: the two share a type, so a swap would go unnoticed when
			/// decoding.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				os.Marshal(title);
				os.Marshal(content);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				roleid = os.Unmarshal_long();
				title = os.Unmarshal_string();
				content = os.Unmarshal_string();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(title).Append(',');
				sb.Append(content).Append(',');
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:gm_mail_c2s no handle ");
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
