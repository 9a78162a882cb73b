/*
 * Encodes and decodes message 812, whose payload is only its own id. A registered handler
 * therefore receives an object whose one field is msgid. The class follows the same Marshal,
 * Unmarshal and Process pattern as the other message classes.
 */
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:通知副本战力排名变更 
	/// msg des:
    /// msg returnname:update_instance_ranknum_s2c 
	/// 
	/// msgid:81201 
    /// </summary>
    public class update_instance_ranknum_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 812; the only Data constructor sets the same value.
        /// </summary>
        public static readonly ushort MSGID = 812;
     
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
                // Only logs; the object is dropped when no handler is subscribed.
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_instance_ranknum_s2c" + " no handle "  );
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
            // Built with the parameterless constructor, whose msgid is then replaced by the value
            // read from the stream.
            Data data = new Data(); 
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }

	    /// <summary>
	    /// Holds only msgid, so it has no constructor taking values.
	    /// </summary>
	    public class Data: IMarshal{
	        public ushort msgid;

            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 812;
	        }

            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        // The whole payload is this single ushort.
		        os.Marshal(msgid);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // The id read is not compared with 812.
		        msgid = os.Unmarshal_ushort();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // Normally yields "(812,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_instance_ranknum_s2c
}//end namespace 
