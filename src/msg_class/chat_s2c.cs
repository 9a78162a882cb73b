/*
 * Decodes the server's chat message, which carries the speaker's id, name, level and icon along
 * with the message text and time, and forwards it to subscribed handlers. Incoming bytes go
 * through Unmarshal(byte[]) into a new Data, and Process then calls onReciveEvent with that
 * object; with no subscriber it only logs an error. Marshal is the reverse path and writes the
 * same field order.
 */
namespace msg_class
{
	public class chat_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		/// <summary>
		/// Eight fields follow msgid on the wire, each with a fixed type, in this order: int, int,
		/// long, string, short, sbyte, string, uint.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 聊天类型
(CHAT_TYPE_WORLD,		                //世界频道
CHAT_TYPE_UNION_MIN = 50, !!!!!!!!!!!! 暂时去除公会聊天,为以后预留 !!!!!!!!!!
CHAT_TYPE_UNION,		                //公会频道
CHAT_TYPE_UNION_MAX = 100,
CHAT_TYPE_MILITARY = 101,		        //添加私聊
CHAT_TYPE_SYSTEM = 102, 	          //系统信息*/
			public int type;
			/* 私聊标记 */
			public int privateflag;
			/* 说话的角色ID */
			public long roleid;
			/* 角色昵称 */
			public string rolename;
			/* 说话角色等级 */
			public short rolelevel;
			/* 角色头像 */
			public sbyte roleicon;
			/* 聊天消息/系统 */
			public string msginfo;
			/* 聊天时间 */
			public uint chattime;
			public Data()
			{
				msgid = MSGID;
				type = 0;
				privateflag = 0;
				roleid = 0;
				rolename = string.Empty;
				rolelevel = 0;
				roleicon = 0;
				msginfo = string.Empty;
				chattime = 0;
			}
			
			public Data(int type,int privateflag,long roleid,string rolename,short rolelevel,sbyte roleicon,string msginfo,uint chattime)
			{
				msgid = MSGID;
				this.type = type;
				this.privateflag = privateflag;
				this.roleid = roleid;
				this.rolename = rolename;
				this.rolelevel = rolelevel;
				this.roleicon = roleicon;
				this.msginfo = msginfo;
				this.chattime = chattime;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(type);
				os.Marshal(privateflag);
				os.Marshal(roleid);
				os.Marshal(rolename);
				os.Marshal(rolelevel);
				os.Marshal(roleicon);
				os.Marshal(msginfo);
				os.Marshal(chattime);
				return os;
			}
			
			/// <summary>
			/// Reads in exactly the order Marshal writes. Reading one field with the wrong type,
			/// such as rolelevel as an int instead of a short, would shift every later field.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				type = os.Unmarshal_int();
				privateflag = os.Unmarshal_int();
				roleid = os.Unmarshal_long();
				rolename = os.Unmarshal_string();
				rolelevel = os.Unmarshal_short();
				roleicon = os.Unmarshal_sbyte();
				msginfo = os.Unmarshal_string();
				chattime = os.Unmarshal_uint();
				return os;
			}
			
			/// <summary>
			/// Strings are appended as they are, so a msginfo containing commas or parentheses
			/// makes this output unsuitable for splitting back into fields.
			/// </summary>
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(type).Append(',');
				sb.Append(privateflag).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(rolename).Append(',');
				sb.Append(rolelevel).Append(',');
				sb.Append(roleicon).Append(',');
				sb.Append(msginfo).Append(',');
				sb.Append(chattime).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x296;
		
		public static ushort GetMsgId() { return MSGID;}
		
		
		/// <summary>
		/// This multicast delegate is null until the first AddReciveListener call, and null again
		/// once every handler has been removed; Process checks for that.
		/// </summary>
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:chat_s2c no handle "});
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
