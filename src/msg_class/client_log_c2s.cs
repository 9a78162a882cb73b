/*
 * Sends a batch of client log entries, as a list of kv records behind an http_auth block, and can
 * decode the same layout. The list is written as a ushort count followed by each entry. Decoding
 * reads that count and appends one new kv to logs per entry.
 */
namespace msg_class
{
	public class client_log_c2s : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			/* 客户端log */
			public System.Collections.Generic.List<kv> logs;
			public Data()
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				logs = new System.Collections.Generic.List<kv>();
			}
			
			public Data(System.Collections.Generic.List<kv> logs)
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				this.logs = logs;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)(this.auth));
				// The count travels as a ushort, so the format holds up to 65535 entries, and
				// Unmarshal reads that many back.
				os.Marshal((ushort) logs.Count);
				foreach(kv _v0 in logs)
				{
					os.Marshal((IMarshal)(_v0));
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				// Loops count times, so a count of 0 leaves logs as it was. Entries are appended,
				// so decoding into a Data that already holds logs keeps the old entries in front.
				for(int _v0 = os.Unmarshal_ushort();_v0 > 0;_v0--)
				{
					kv v;
					v = new kv();
					v.Unmarshal(os);
					logs.Add(v);
				}
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append((this.auth)).Append(',');
				sb.Append('[');
				foreach(kv _v0 in logs)
				{
					sb.Append(_v0).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x32;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:client_log_c2s no handle "});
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
