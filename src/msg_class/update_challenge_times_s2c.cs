/*
 * Encodes and decodes message 952, whose payload after the id is one nested acttimes record.
 * Marshal hands the record to OctetsStream. Unmarshal decodes it in place into the acttimes that
 * the default constructor creates. Process delivers any object to the registered handlers, or only
 * logs when none are registered.
 */
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:挑战次数更新 
	/// msg des:
    /// msg returnname:update_challenge_times_s2c 
	/// 
	/// msgid:95201 
    /// </summary>
    public class update_challenge_times_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 952; Data sets the same value into msgid in both constructors.
        /// </summary>
        public static readonly ushort MSGID = 952;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_challenge_times_s2c" + " no handle "  );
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
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public acttimes times;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 952;
		        // Created here because Unmarshal decodes into this existing object instead of
		        // replacing it.
		        times = new acttimes();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(acttimes times ) {
	 	        msgid = 952;
		        // Keeps the caller's acttimes object. If it is null, a later Unmarshal on this
		        // Data throws at times.Unmarshal.
		        this.times = times;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        // The nested record is written straight after the id, so its own layout decides
		        // the rest of the encoded data.
		        os.Marshal(times);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
		        // Reads into the existing times object; the default constructor is what guarantees
		        // it is non-null on the Unmarshal path.
		        times.Unmarshal(os);
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            // The part between the commas is whatever acttimes.ToString returns.
			            res.Append (times).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_challenge_times_s2c
}//end namespace 
