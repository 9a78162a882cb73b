/*
 * Encodes the client message with ID 871, whose payload is only msgid and an auth record.
 * Marshal(object) writes those two fields into a new OctetsStream and returns its bytes.
 * Unmarshal(byte[]) builds a Data and reads the fields back in the same order.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买体力c2s
namespace msg_class {
	public class buy_physical_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 871; 
		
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

		/// <summary>
		/// Runs every listener with the given object. With no listener it only logs, and nothing
		/// else happens.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null) {
				onReciveEvent(data); 
			}else {
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_physical_c2s no handle "}); 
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
		

			public Data()
			{
				msgid	= MSGID; 
				// The auth object comes from the NetworkManager singleton, keyed by this message
				// ID. Unmarshal later refills that same object from the stream.
				auth            = Singleton<NetworkManager>.instance.GetHttpAuth(msgid); 		
			}
				
		
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(auth);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        msgid = os.Unmarshal_ushort();
                        auth.Unmarshal(os);
				
			return os; 
		}
			

                /// <summary>
                /// Prints as (871,auth,), with the auth record's own text in the middle.
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(auth).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
