/*
 * Decodes a server message with ID 680 that carries a role ID, two int settings, a text string and
 * a uint time value, with no auth record. Unmarshal(byte[]) fills a fresh Data in the order msgid,
 * roleid, type, colorid, msginfo, chattime. Process forwards the resulting object to the
 * listeners, or logs when there are none.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 推送弹幕/s2c
namespace msg_class {
	public class bullet_screen_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 680; 
		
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
			if (onReciveEvent != null) {
				onReciveEvent(data); 
			}else {
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:bullet_screen_s2c no handle "}); 
			}
		}

		public byte[]	Marshal(object data) 
		{
			OctetsStream	os	= new OctetsStream(); 

			((Data)data).Marshal(os); 
			
			return os.GetBytes(); 
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream))); 
			return data; 
		}

        private event ProtocolDelegate onReciveEvent;

        public class Data : IMarshal
		{	
			public ushort		msgid; 			 /// 消息ID
			/// <summary>
			/// Stored as a signed long. Marshal and Unmarshal both use the long overloads.
			/// </summary>
			public long		roleid; 			 /// 角色ID
			public int		type; 			 /// 弹幕类型
			public int		colorid; 			 /// 弹幕颜色
			public string		msginfo; 			 /// 弹幕信息
			public uint		chattime; 			 /// 弹幕发送时间
		

			/// <summary>
			/// Defaults leave msginfo as string.Empty, so ToString on an unfilled Data shows an
			/// empty text slot.
			/// </summary>
			public Data ()
            {
		        msgid   = MSGID;
		        roleid  = 0;
                this.type               = 0; 
                this.colorid            = 0; 
                this.msginfo            = string.Empty; 
                this.chattime           = 0; 
            }
            /// <summary>
            /// Sets every field except msgid from its arguments. msgid is always MSGID.
            /// </summary>
            public Data (long roleid, int type, int colorid, string msginfo, uint chattime) 
            {
		        msgid   = MSGID;
		        this.roleid             = roleid;
		
                this.type               = type; 
                this.colorid            = colorid; 
                this.msginfo            = msginfo; 
                this.chattime           = chattime; 
            }
			
				
		
			/// <summary>
			/// Field order here is the wire layout. Unmarshal below must change in step with any
			/// edit.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(roleid);
                os.Marshal(type);
                os.Marshal(colorid);
                os.Marshal(msginfo);
                os.Marshal(chattime);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // msgid is taken from the stream as is. This method does not compare it with
		        // MSGID.
		        msgid = os.Unmarshal_ushort();
		            roleid = os.Unmarshal_long();
		            type = os.Unmarshal_int();
		            colorid = os.Unmarshal_int();
		            msginfo = os.Unmarshal_string();
		            chattime = os.Unmarshal_uint();
				
			return os; 
		}
			

                /// <summary>
                /// A message from role 42 with type 1, color 3, text ok and time 100 prints as
                /// (680,42,1,3,ok,100,).
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(roleid).Append(',');
        _stringBuilder.Append(type).Append(',');
        _stringBuilder.Append(colorid).Append(',');
        _stringBuilder.Append(msginfo).Append(',');
        _stringBuilder.Append(chattime).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
