/*
 * Decodes the server message with ID 731, which carries a signed short surplus, mallid, a byte
 * type, mallactid and buyusetimes, with no auth record. Unmarshal(byte[]) fills a fresh Data in
 * that order. Process passes it to each registered listener, or logs when there are none. mallid,
 * type and mallactid share the layout used by message 730 in buy_mallitem_c2s.
 */
using UnityEngine;
using System.Text;
using msg_class;


        // 购买商店物品/s2c
namespace msg_class {
	public class buy_mallitem_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort		MSGID = 731; 
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_mallitem_s2c no handle "}); 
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
			/// surplus uses the short overloads, so it can hold negative values, unlike the ushort
			/// fields.
			/// </summary>
			public short		surplus; 			/// 购买之后的剩余次数
			public ushort		mallid; 			 /// 商店物品ID
			public byte		type; 			 /// 1 = 商店道具 2 = 抽奖道具
			public ushort		mallactid; 			/// 用于购买多次符
			public ushort		buyusetimes; 			/// 使用的购买多次符的个数
		

			/// <summary>
			/// Used by Unmarshal(byte[]). The zeroed fields are replaced from the stream.
			/// </summary>
			public Data ()
            {
		        msgid   = MSGID;
                this.surplus            = 0; 
                this.mallid             = 0; 
                this.type               = 0; 
                this.mallactid          = 0; 
                this.buyusetimes        = 0; 
            }
            /// <summary>
            /// msgid is fixed to MSGID. The five arguments fill the remaining fields in wire order.
            /// </summary>
            public Data (short surplus, ushort mallid, byte type, ushort mallactid, ushort buyusetimes) 
            {
		        msgid   = MSGID;
		
                this.surplus            = surplus; 
                this.mallid             = mallid; 
                this.type               = type; 
                this.mallactid          = mallactid; 
                this.buyusetimes        = buyusetimes; 
            }
			
				
		
			/// <summary>
			/// Writes msgid, surplus, mallid, type, mallactid and buyusetimes. Unmarshal below
			/// reads exactly this sequence, so both must change together.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
                os.Marshal(msgid);
                os.Marshal(surplus);
                os.Marshal(mallid);
                os.Marshal(type);
                os.Marshal(mallactid);
                os.Marshal(buyusetimes);
				
				return os; 
			}

		//Unmarshal
	            public OctetsStream Unmarshal(OctetsStream os)
		       {
		        // Because surplus is read as a signed short, a stream value of -1 gives surplus
		        // -1. Every other field here is unsigned.
		        msgid = os.Unmarshal_ushort();
		            surplus = os.Unmarshal_short();
		            mallid = os.Unmarshal_ushort();
		            type = os.Unmarshal_byte();
		            mallactid = os.Unmarshal_ushort();
		            buyusetimes = os.Unmarshal_ushort();
				
			return os; 
		}
			

                /// <summary>
                /// For surplus 4, mallid 15, type 1, mallactid 0 and buyusetimes 0 the text is
                /// (731,4,15,1,0,0,).
                /// </summary>
                public override string  ToString()
    {
        StringBuilder   _stringBuilder  = new StringBuilder();
        _stringBuilder.Append('(');
        _stringBuilder.Append(msgid).Append(',');
        _stringBuilder.Append(surplus).Append(',');
        _stringBuilder.Append(mallid).Append(',');
        _stringBuilder.Append(type).Append(',');
        _stringBuilder.Append(mallactid).Append(',');
        _stringBuilder.Append(buyusetimes).Append(',');
        _stringBuilder.Append(')');
        
        return _stringBuilder.ToString(); 
    } 
		
		
		}
}
}
