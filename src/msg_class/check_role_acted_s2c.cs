/*
 * Decodes the server's answer to the role check, one state byte after the message id, and passes
 * the decoded Data to the handlers registered through AddReciveListener.
 */
namespace msg_class
{
	public class check_role_acted_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 判断玩家是否在服务器上已经创建了角色 */
			public byte state;
			public Data()
			{
				msgid = MSGID;
				state = 0;
			}
			
			public Data(byte state)
			{
				msgid = MSGID;
				this.state = state;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(state);
				return os;
			}
			
			/// <summary>
			/// Reads msgid before state because Marshal writes them in that order. The id read from
			/// the stream replaces the MSGID the constructor set.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				state = os.Unmarshal_byte();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(state).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x19;
		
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
		
		/// <summary>
		/// With no handler attached, the message is dropped after an NGUIDebug log entry. With
		/// handlers attached, each one receives the same Data object.
		/// </summary>
		public void Process(System.Object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:check_role_acted_s2c no handle "});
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
