/*
 * Packages a verification-code request behind an http_auth block and serialises it for sending;
 * the request holds the code string, a type byte, a server id and a role id. The auth block comes
 * from NetworkManager.instance.GetHttpAuth when a Data is constructed, and Marshal writes it right
 * after msgid. The remaining members are the shared listener, Process and byte-conversion
 * plumbing.
 */
namespace msg_class
{
	public class check_number_center_c2s : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/// <summary>
			/// Assigned by both constructors from NetworkManager. Unmarshal reads into this
			/// existing object, so it has to be non-null before decoding.
			/// </summary>
			public http_auth auth;
			/* 验证码 */
			public string number;
			/* 验证码类型：1:注册验证码,2:登录 */
			public byte type;
			/* 合服以后服务器id增大 */
			public ushort serverid;
			/* 角色id：注意：：注册时没有roleid需要根据 accountid + servername 取,登陆时，需要客户端发送 */
			public ulong roleid;
			public Data()
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				number = string.Empty;
				type = 0;
				serverid = 0;
				roleid = 0;
			}
			
			public Data(string number,byte type,ushort serverid,ulong roleid)
			{
				msgid = MSGID;
				auth = NetworkManager.instance.GetHttpAuth(MSGID);
				this.number = number;
				this.type = type;
				this.serverid = serverid;
				this.roleid = roleid;
			}
			
			/// <summary>
			/// Writes msgid, auth, number, type, serverid, roleid. roleid goes through the ulong
			/// overload, and Unmarshal reads it back with Unmarshal_ulong.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)(this.auth));
				os.Marshal(number);
				os.Marshal(type);
				os.Marshal(serverid);
				os.Marshal(roleid);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				this.auth.Unmarshal(os);
				number = os.Unmarshal_string();
				type = os.Unmarshal_byte();
				serverid = os.Unmarshal_ushort();
				roleid = os.Unmarshal_ulong();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append((this.auth)).Append(',');
				sb.Append(number).Append(',');
				sb.Append(type).Append(',');
				sb.Append(serverid).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x14;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:check_number_center_c2s no handle "});
			}
		}
		
		/// <summary>
		/// Returns the stream's bytes once Data has written itself; this method adds nothing beyond
		/// what Data.Marshal writes.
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
