/*
 * Decodes the server message with ID 576, which holds levelid, buyid and flag as uint values after
 * the message ID, with no auth record. Unmarshal(byte[]) builds a Data whose constructor touches
 * no network state, then reads msgid and the three values. Process hands that Data to every
 * registered listener, or logs if there are none.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买战斗加速返回/s2c
namespace msg_class {
	public class buy_fight_shortcut_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 576; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_fight_shortcut_s2c no handle "}); 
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
			public uint		levelid; 			 /// 关卡ID
			public uint		buyid; 			 /// 购买次数ID
			public uint		flag; 			 /// 凭证
		

			/// <summary>
			/// Used by Unmarshal(byte[]). The zeros are overwritten once the stream is read.
			/// </summary>
			public Data ()
            {
		        msgid   = MSGID;
                this.levelid            = 0; 
                this.buyid              = 0; 
                this.flag               = 0; 
            }
            /// <summary>
            /// Sets the three values from its arguments. msgid is always MSGID, whatever the caller
            /// passes.
            /// </summary>
            public Data (uint levelid, uint buyid, uint flag) 
            {
		        msgid   = MSGID;
		
                this.levelid            = levelid; 
                this.buyid              = buyid; 
                this.flag               = flag; 
            }
			
				
		
			/// <summary>
			/// The layout matches message 575 without the auth record, so the same three values
			/// appear in the same order.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(levelid);
                os.Marshal(buyid);
                os.Marshal(flag);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // Each value is read with Unmarshal_uint, in the same order Marshal writes it.
		        msgid = os.Unmarshal_ushort();
		            levelid = os.Unmarshal_uint();
		            buyid = os.Unmarshal_uint();
		            flag = os.Unmarshal_uint();
				
			return os; 
		}
			

                /// <summary>
                /// Prints like (576,12,1,0,), ending with a comma before the parenthesis.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(levelid).Append(',');
        _stringBuilder.Append(buyid).Append(',');
        _stringBuilder.Append(flag).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
