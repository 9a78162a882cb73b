/*
 * Encodes a client message with ID 679 carrying an auth record, two int settings and a text
 * string. Marshal(object) writes msgid, auth, type, colorid and msginfo in that order. Unmarshal
 * reads them back the same way.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 发弹幕/c2s
namespace msg_class {
	public class bullet_screen_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 679; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:bullet_screen_c2s no handle "}); 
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
			public http_auth		auth; 			        /// 认证信息
			public int		type; 			 /// 弹幕类型
			public int		colorid; 			 /// 弹幕颜色
			public string		msginfo; 			 /// 弹幕信息
		

			/// <summary>
			/// msginfo starts as string.Empty, so a default Data never carries a null msginfo.
			/// </summary>
			public Data()
			{
				msgid	= MSGID; 
				auth            = Singleton<NetworkManager>.instance.GetHttpAuth(msgid); 		
				type        = 0; 
				colorid     = 0; 
				msginfo     = string.Empty;
			}
			
			/// <summary>
			/// Like the parameterless constructor, this one fetches auth from the NetworkManager
			/// singleton for MSGID, so it depends on that singleton being available.
			/// </summary>
			public Data (int type, int colorid, string msginfo) 
            {
		        msgid   = MSGID;
		        auth    = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		
                this.type               = type; 
                this.colorid            = colorid; 
                this.msginfo            = msginfo; 
            }
				
		
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(type);
                os.Marshal(colorid);
                os.Marshal(msginfo);

                return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // auth.Unmarshal fills the object the constructor obtained instead of creating
		        // one, so Data must be constructed before Unmarshal runs. The string comes last,
		        // matching Marshal.
		        msgid = os.Unmarshal_ushort();
                        auth.Unmarshal(os);
		            type = os.Unmarshal_int();
		            colorid = os.Unmarshal_int();
		            msginfo = os.Unmarshal_string();
				
			return os; 
		}
			

                /// <summary>
                /// For type 1, colorid 2 and text hi the output is (679,auth,1,2,hi,), where the
                /// auth slot shows the text from http_auth.ToString.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(auth).Append(',');
        _stringBuilder.Append(type).Append(',');
        _stringBuilder.Append(colorid).Append(',');
        _stringBuilder.Append(msginfo).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
