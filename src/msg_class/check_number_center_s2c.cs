/*
 * Decodes the server's reply to a verification-code check, a single state byte after the message
 * id. It delivers the decoded Data to whatever handlers are subscribed, and logs an error when
 * there are none.
 */
namespace msg_class
{
	public class check_number_center_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 返回用户验证码验证结果，1:正常, 2:验证失败 */
			public byte state;
			/// <summary>
			/// The default state is 0, which is neither of the values listed in the field comment,
			/// so a Data built this way and never decoded holds no real result.
			/// </summary>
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
		
		public static readonly ushort MSGID = 0x15;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:check_number_center_s2c no handle "});
			}
		}
		
		public byte[] Marshal(System.Object data) 
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		
		/// <summary>
		/// Builds the Data with its default constructor first, then overwrites msgid and state from
		/// the bytes.
		/// </summary>
		public System.Object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
