/*
 * Decodes a broadcast from the server with message ID 667: a chat type, a chat ID, a count field
 * and a list of kv entries. Unmarshal(byte[]) builds an empty Data, whose constructor needs no
 * auth, and fills it from the stream. Process then passes that object to the registered listeners,
 * or logs that nothing handles it. Marshal writes the same layout, so the class can also encode
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using msg_class;


        // 聊天(广播)/s2c
namespace msg_class {
	public class broadcast_chat_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 667; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:broadcast_chat_s2c no handle "}); 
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
			public ushort		msgid; 			 /// 消息ID，不进行传入到客户端
			public int		type; 			 /// 聊天类型
			public ushort		chatid; 			 /// 聊天ID
			/// <summary>
			/// num travels as its own field and is not tied to datas.Count. The list carries its
			/// own length prefix.
			/// </summary>
			public ushort		num; 			 /// 服数量
			public List<kv>		datas = new List<kv>(); 			 /// 每个服的变参,一般为：服ID，服名称，变参信息
		

			public Data ()
            {
		        msgid                   = MSGID; 
                this.type               = 0; 
                this.chatid             = 0; 
                this.num                = 0; 
                this.datas              = new List<kv>(); 
            }
            /// <summary>
            /// Keeps the caller's list reference, so later changes to that list show up when the
            /// message is marshalled.
            /// </summary>
            public Data (int type, ushort chatid, ushort num, List<kv> datas) 
            {
		        msgid                   = MSGID; 
                this.type               = type; 
                this.chatid             = chatid; 
                this.num                = num; 
                this.datas              = datas; 
            }
			
				
		
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
				os.Marshal(type);
				os.Marshal(chatid);
				os.Marshal(num);
				// With two kv entries the stream gets msgid, type, chatid and num, then 2 followed
				// by each entry's own encoding.
				int	size	= datas.Count; 
				os.Marshal((ushort)size);
				for (int i = 0; i < size; i++) {
					// The cast selects the IMarshal overload, which lets each kv write itself into
					// the same stream.
					os.Marshal((IMarshal)datas[i]);
				}
				
				return os; 
			}

		//Unmarshal
            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        msgid = os.Unmarshal_ushort();
			type = os.Unmarshal_int(); 
			chatid = os.Unmarshal_ushort(); 
			num = os.Unmarshal_ushort(); 
			// Reads the ushort count and builds a new kv for each entry. A count of 0 leaves datas
			// as the empty list from the constructor.
			int fieldCount7	= os.Unmarshal_ushort(); 
			kv     _datas;
			for (; fieldCount7 > 0; fieldCount7--) {
				_datas  = new kv();
				_datas.Unmarshal(os); 
				datas.Add(_datas); 		
			}
				
			return os; 
		}
			

                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();

        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(type).Append(',');
        _stringBuilder.Append(chatid).Append(',');
        _stringBuilder.Append(num).Append(',');
        _stringBuilder.Append('[');
    foreach (var item in datas) {
        _stringBuilder.Append(item).Append(',');
    }
        _stringBuilder.Append(']');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
