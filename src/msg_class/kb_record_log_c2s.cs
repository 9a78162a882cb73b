/*
 * Builds message 9034, a request carrying an auth block and two free-form strings, and converts it
 * to and from bytes. The constructors set msgid and fetch the auth block for it from the
 * NetworkManager singleton; the default constructor starts both strings as empty. Marshal writes
 * msgid, auth, value1, value2, and Unmarshal reads them back in that order, using Unmarshal_string
 * for the text fields.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_record_log_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public string value1;
			public string value2;
	
			public Data()
			{
		 msgid= 9034;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				value1 = string.Empty;
				value2 = string.Empty;
			}
	
			/// <summary>
			/// Strings are stored as given; null is not replaced by string.Empty here.
			/// </summary>
			public Data(string value1, string value2)
			{
		 msgid= 9034;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.value1 = value1;
				this.value2 = value2;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(value1);
				os.Marshal(value2);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				value1 = os.Unmarshal_string();
				value2 = os.Unmarshal_string();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				// Appending a null string adds nothing, so ToString then shows an empty slot
				// between commas.
				sb.Append(value1).Append(',');
				sb.Append(value2).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9034;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener( ProtocolDelegate p )
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p )
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_record_log_c2s no handle ");
				return;
			}
			onReciveEvent(data);
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data pdata = (Data)data;
			pdata.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}
} // namespace msg_class
