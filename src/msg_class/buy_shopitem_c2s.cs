/*
 * Encodes the client message with ID 724: msgid, an auth record and one byte slot. Both
 * constructors fetch auth from the NetworkManager singleton for MSGID. Marshal writes the three
 * fields in order, and Unmarshal reads them back, refilling the auth object the constructor
 * obtained.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买商店物品/c2s
namespace msg_class {
	public class buy_shopitem_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 724; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_shopitem_c2s no handle "}); 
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
			/// <summary>
			/// Sent as a single byte. This class passes any value through, so keeping to the
			/// indexes in the comment is up to the caller.
			/// </summary>
			public byte		slot; 			 /// 索引ID,0至4索引
		

			public Data()
			{
				msgid	= MSGID; 
				auth            = Singleton<NetworkManager>.instance.GetHttpAuth(msgid); 		
				slot        = 0; 
			}
			
			/// <summary>
			/// Takes only the slot. msgid and auth are filled the same way as in the parameterless
			/// form.
			/// </summary>
			public Data (byte slot) 
            {
		        msgid   = MSGID;
		        auth    = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		
                this.slot               = slot; 
            }
				
		
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(slot);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // slot is read last with Unmarshal_byte, matching its position after auth in
		        // Marshal.
		        msgid = os.Unmarshal_ushort();
                        auth.Unmarshal(os);
		            slot = os.Unmarshal_byte();
				
			return os; 
		}
			

                /// <summary>
                /// For slot 2 the text is (724,auth,2,), with the auth record's own text in the
                /// second slot.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(auth).Append(',');
        _stringBuilder.Append(slot).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
