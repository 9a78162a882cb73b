/*
 * Encodes the client message with ID 575, which carries an auth record and three uint values:
 * levelid, buyid and flag. Both constructors fetch auth from the NetworkManager singleton. Marshal
 * then writes msgid, auth and the three values in that order, and Unmarshal reads them back the
 * same way. Message 576 in buy_fight_shortcut_s2c carries the same three values without auth.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买战斗加速/c2s
namespace msg_class {
	public class buy_fight_shortcut_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 575; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_fight_shortcut_c2s no handle "}); 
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
			public uint		levelid; 			 /// 关卡ID
			public uint		buyid; 			 /// 购买次数ID
			public uint		flag; 			 /// 凭证
		

			/// <summary>
			/// The parameterless form, used by Unmarshal(byte[]), zeroes the three values but still
			/// fetches auth, so auth.Unmarshal has an object to fill.
			/// </summary>
			public Data()
			{
				msgid	= MSGID; 
				auth            = Singleton<NetworkManager>.instance.GetHttpAuth(msgid); 		
				levelid     = 0; 
				buyid       = 0; 
				flag        = 0; 
			}
			
			public Data (uint levelid, uint buyid, uint flag) 
            {
		        msgid   = MSGID;
		        auth    = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		
                this.levelid            = levelid; 
                this.buyid              = buyid; 
                this.flag               = flag; 
            }
				
		
			/// <summary>
			/// The three uint values follow auth. For levelid 12, buyid 1 and flag 0 the stream
			/// holds msgid 575, auth, 12, 1, 0.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(levelid);
                os.Marshal(buyid);
                os.Marshal(flag);

                return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // Reads in Marshal's order. If the encoding of http_auth changes, every field
		        // after it shifts.
		        msgid = os.Unmarshal_ushort();
                        auth.Unmarshal(os);
		            levelid = os.Unmarshal_uint();
		            buyid = os.Unmarshal_uint();
		            flag = os.Unmarshal_uint();
				
			return os; 
		}
			

                /// <summary>
                /// The output looks like (575,auth,12,1,0,), with the auth record's own text in the
                /// second slot and a trailing comma before the closing parenthesis.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(auth).Append(',');
        _stringBuilder.Append(levelid).Append(',');
        _stringBuilder.Append(buyid).Append(',');
        _stringBuilder.Append(flag).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
