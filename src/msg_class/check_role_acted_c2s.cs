/*
 * Encodes the client query that asks whether a player id already has a role on the server, as the
 * message id followed by the id string. Unlike the other client requests here, it carries no
 * http_auth block. Decoding and listener dispatch work the same way as in the other message
 * classes.
 */
namespace msg_class
{
	public class check_role_acted_c2s : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 玩家id */
			public string playerid;
			public Data()
			{
				msgid = MSGID;
				playerid = string.Empty;
			}
			
			public Data(string playerid)
			{
				msgid = MSGID;
				this.playerid = playerid;
			}
			
			/// <summary>
			/// Only two values go on the wire, msgid then playerid, and Unmarshal reads them back
			/// in that order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(playerid);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				playerid = os.Unmarshal_string();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(playerid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x18;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:check_role_acted_c2s no handle "});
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
