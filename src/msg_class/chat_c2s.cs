/*
 * Builds the client chat request, with a type, a target role name and message text behind an
 * http_auth block, and turns it into bytes for sending. Both Data constructors fetch the auth
 * object from NetworkManager.instance for this message id, so NetworkManager must exist before any
 * Data is created, including inside Unmarshal(byte[]). The class also carries the same listener
 * and Process plumbing as the server messages.
 */
namespace msg_class
{
	public class chat_c2s : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public int type;
			public string torolename;
			public string msginfo;
			public Data()
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				type = 0;
				torolename = string.Empty;
				msginfo = string.Empty;
			}
			
			public Data(int type,string torolename,string msginfo)
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				this.type = type;
				this.torolename = torolename;
				this.msginfo = msginfo;
			}
			
			/// <summary>
			/// The layout is msgid, auth, type, torolename, msginfo. Unmarshal mirrors it and fills
			/// the existing auth object in place rather than replacing it.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)(this.auth));
				os.Marshal(type);
				os.Marshal(torolename);
				os.Marshal(msginfo);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				type = os.Unmarshal_int();
				torolename = os.Unmarshal_string();
				msginfo = os.Unmarshal_string();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append((this.auth)).Append(',');
				sb.Append(type).Append(',');
				sb.Append(torolename).Append(',');
				sb.Append(msginfo).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x295;
		
		public static ushort GetMsgId() { return MSGID;}
		
		
		private event ProtocolDelegate onReciveEvent;
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		
		public void Process(System.Object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:chat_c2s no handle "});
			}
		}
		
		/// <summary>
		/// Casts its argument to Data, so passing another type throws InvalidCastException and
		/// passing null throws NullReferenceException.
		/// </summary>
		public byte[] Marshal(System.Object data) 
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		
		public System.Object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
