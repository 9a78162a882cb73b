/*
 * Sends a request whose payload is only the message ID 600 and an http_auth record. Data holds
 * both fields. Marshal(object) casts its argument to Data and writes msgid, then auth.
 * Unmarshal(byte[]) builds a Data and reads the two fields back in the same order. Listeners added
 * through AddReciveListener receive whatever object Process is given.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 整理背包/c2s
namespace msg_class {
	public class arrange_bag_c2s : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 600; 
		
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
		/// Invokes every listener in the event with the object unchanged. With none registered it
		/// only logs, and the data is dropped.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null) {
				onReciveEvent(data); 
			}else {
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:arrange_bag_c2s no handle "}); 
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
				// Fetched from the NetworkManager singleton for this message ID, so that singleton
				// must exist before any Data is built, including the one Unmarshal creates.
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
