/*
 * Encodes and decodes message 682, whose payload after the id is one nested qdata record. Marshal
 * writes that record through OctetsStream. Unmarshal decodes it in place into the qdata created by
 * the default constructor. Process passes any object to the registered handlers, or only logs when
 * none are registered.
 */
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:任务发生变化 
	/// msg des:
    /// msg returnname:update_quest_s2c 
	/// 
	/// msgid:68201 
    /// </summary>
    public class update_quest_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 682; both Data constructors set the same value.
        /// </summary>
        public static readonly ushort MSGID = 682;
     
        private event ProtocolDelegate onReciveEvent  ;
        /// <summary>
        /// 添加got msg id 接收回调
        /// <summary>
        public void AddReciveListener(ProtocolDelegate p)  {
            onReciveEvent += p ;
        }
     
        /// <summary>
        /// 删除got msg id 接收回调
        /// <summary>
        public void RemoveReciveListener(ProtocolDelegate p)  {
            onReciveEvent -= p ;
        }
        public void Process(object data  )   {
            if( onReciveEvent   != null  ){
                onReciveEvent(data)  ;
            }else{
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_quest_s2c" + " no handle "  );
            }
        }
        
        /// <summary>
        /// 封包
        /// <summary>
        public byte[] Marshal(object _data)
        {
            OctetsStream _os_ = new OctetsStream();
            Data  rec = (Data)_data ;
            rec.Marshal(_os_);
            return _os_.GetBytes(); 
        }
        /// <summary>
        /// 解包
        /// <summary>
        public object Unmarshal(byte[] stream  )
        {
            Data data = new Data(); 
            // The default constructor supplies the qdata object that Data.Unmarshal fills.
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public qdata quest;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 682;
		        // Created here because Unmarshal decodes into this object instead of replacing it.
		        quest = new qdata();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(qdata quest ) {
	 	        msgid = 682;
		        // Keeps the caller's qdata. A null value makes a later Unmarshal on this Data
		        // throw at quest.Unmarshal.
		        this.quest = quest;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        // Written straight after the id; qdata's own layout decides the rest of the
		        // payload.
		        os.Marshal(quest);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
		        // Decodes in place and relies on quest being non-null, which the parameterless
		        // constructor ensures.
		        quest.Unmarshal(os);
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            // The middle part comes from qdata.ToString.
			            res.Append (quest).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_quest_s2c
}//end namespace 
