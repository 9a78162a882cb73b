/*
 * Encodes the client message with ID 730. After msgid and an auth record it writes mallid and num
 * as ushort, type as a byte and mallactid as a ushort. Both constructors fetch auth from the
 * NetworkManager singleton. Marshal(object) casts to Data and writes those fields in declaration
 * order, and Unmarshal mirrors them.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买商店物品/c2s
namespace msg_class {
	public class buy_mallitem_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 730; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_mallitem_c2s no handle "}); 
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
			public ushort		mallid; 			 /// 商品道具ID
			public ushort		num; 			 /// 购买数量
			/// <summary>
			/// Only the values 1 and 2 are described in the comment. The code sends any byte
			/// unchanged.
			/// </summary>
			public byte		type; 			 /// 1 = 商店道具 2 = 抽奖道具
			public ushort		mallactid; 			/// 用于购买多次符
		

			public Data()
			{
				msgid	= MSGID; 
				auth            = Singleton<NetworkManager>.instance.GetHttpAuth(msgid); 		
				mallid      = 0; 
				num         = 0; 
				type        = 0; 
				mallactid   = 0; 
			}
			
			/// <summary>
			/// Argument order is mallid, num, type, mallactid, which is also the wire order after
			/// auth.
			/// </summary>
			public Data (ushort mallid, ushort num, byte type, ushort mallactid) 
            {
		        msgid   = MSGID;
		        auth    = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		
                this.mallid             = mallid; 
                this.num                = num; 
                this.type               = type; 
                this.mallactid          = mallactid; 
            }
				
		
			/// <summary>
			/// For mallid 15, num 2, type 1 and mallactid 0 the stream holds 730, auth, 15, 2, 1,
			/// 0. type goes through the byte overload, unlike the ushort fields around it.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(mallid);
                os.Marshal(num);
                os.Marshal(type);
                os.Marshal(mallactid);

                return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // Types here mirror Marshal exactly, byte for type and ushort for the others,
		        // because each reader must consume what its writer produced.
		        msgid = os.Unmarshal_ushort();
                        auth.Unmarshal(os);
		            mallid = os.Unmarshal_ushort();
		            num = os.Unmarshal_ushort();
		            type = os.Unmarshal_byte();
		            mallactid = os.Unmarshal_ushort();
				
			return os; 
		}
			

                /// <summary>
                /// With the values above the text is (730,auth,15,2,1,0,), with the auth slot
                /// holding the text from http_auth.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(auth).Append(',');
        _stringBuilder.Append(mallid).Append(',');
        _stringBuilder.Append(num).Append(',');
        _stringBuilder.Append(type).Append(',');
        _stringBuilder.Append(mallactid).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
