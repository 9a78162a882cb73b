/*
 * Decodes the server message with ID 872, whose whole payload is the message ID. Listeners
 * registered through AddReciveListener get the decoded Data from Process. The constructor needs no
 * auth or network state.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买体力返回/s2c
namespace msg_class {
	public class buy_physical_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 872; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_physical_s2c no handle "}); 
			}
		}

		/// <summary>
		/// Throws InvalidCastException if given anything other than a Data, because the argument is
		/// cast directly.
		/// </summary>
		public byte[]	Marshal(object data) 
		{
			OctetsStream	os	= new OctetsStream(); 

			((Data)data).Marshal(os); 
			
			return os.GetBytes(); 
		}
		
		/// <summary>
		/// Even with no payload beyond the ID, this builds a Data and reads one ushort, overwriting
		/// the MSGID the constructor set.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream))); 
			return data; 
		}

        private event ProtocolDelegate onReciveEvent;

        /// <summary>
        /// Holds only msgid. No other field is written or read.
        /// </summary>
        public class Data : IMarshal
		{	
			public ushort		msgid; 			 /// 消息ID
		

			public Data ()
            {
		        msgid   = MSGID;
            }
				
		
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        msgid = os.Unmarshal_ushort();
				
			return os; 
		}
			

                /// <summary>
                /// Always prints the single field, for example (872,).
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
