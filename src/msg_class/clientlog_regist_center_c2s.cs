/*
 * Encodes a client request carrying an http_auth block, a server id and a log url, and decodes the
 * same layout. Each Data constructor fetches the auth object from NetworkManager.instance, so
 * Unmarshal(byte[]) also needs NetworkManager before it can build its Data. Listener dispatch
 * through Process matches the other message classes.
 */
namespace msg_class
{
	public class clientlog_regist_center_c2s : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			/* 合服以后服务器id增大 */
			public ushort serverid;
			/* log url （只有win客户端用）*/
			public string logurl;
			public Data()
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				serverid = 0;
				logurl = string.Empty;
			}
			
			public Data(ushort serverid,string logurl)
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				this.serverid = serverid;
				this.logurl = logurl;
			}
			
			/// <summary>
			/// The order is msgid, auth, serverid, logurl. Unmarshal reads in the same order and
			/// fills auth in place.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)(this.auth));
				os.Marshal(serverid);
				os.Marshal(logurl);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				serverid = os.Unmarshal_ushort();
				logurl = os.Unmarshal_string();
				return os;
			}
			
			/// <summary>
			/// A url containing commas is appended as it is, so this output cannot be split back
			/// into fields reliably.
			/// </summary>
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append((this.auth)).Append(',');
				sb.Append(serverid).Append(',');
				sb.Append(logurl).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x9;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:clientlog_regist_center_c2s no handle "});
			}
		}
		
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
