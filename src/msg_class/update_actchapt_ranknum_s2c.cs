/*
 * Encodes and decodes message 814, whose payload is four ushort fields: msgid, ranktype, actid and
 * ranknum. Marshal casts its argument to Data and writes those fields in order. Unmarshal fills a
 * fresh Data from a byte array by reading them back in the same order. Process forwards any object
 * to the registered handlers, or only logs when no handler is registered.
 */
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:通知战力排名变更 
	/// msg des:
    /// msg returnname:update_actchapt_ranknum_s2c 
	/// 
	/// msgid:81401 
    /// </summary>
    public class update_actchapt_ranknum_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 814; both Data constructors use the same value for Data.msgid.
        /// </summary>
        public static readonly ushort MSGID = 814;
     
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
                // Handlers receive the object exactly as passed in; nothing here checks that it is
                // a Data.
                onReciveEvent(data)  ;
            }else{
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_actchapt_ranknum_s2c" + " no handle "  );
            }
        }
        
        /// <summary>
        /// 封包
        /// <summary>
        public byte[] Marshal(object _data)
        {
            OctetsStream _os_ = new OctetsStream();
            // Any object other than this class's Data makes the cast throw InvalidCastException.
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



	    /// <summary>
	    /// Fixed size: four ushorts with no length prefixes, so every field is always present.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public ushort ranktype;//排行榜类型 0-战力排行榜
	        public ushort actid;//活动id
	        public ushort ranknum;//排名
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 814;
		        // All three values default to 0 until Unmarshal or the other constructor sets
		        // them.
		        ranktype = 0;
		        actid = 0;
		        ranknum = 0;
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(ushort ranktype,ushort actid,ushort ranknum ) {
	 	        msgid = 814;
		        this.ranktype = ranktype;
		        this.actid = actid;
		        this.ranknum = ranknum;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        os.Marshal(ranktype);
		        os.Marshal(actid);
		        os.Marshal(ranknum);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // Order must match Marshal exactly, since the fields carry no tags and are told
		        // apart only by position.
		        msgid = os.Unmarshal_ushort();
		        ranktype = os.Unmarshal_ushort();
		        actid = os.Unmarshal_ushort();
		        ranknum = os.Unmarshal_ushort();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For ranktype 0, actid 3 and ranknum 12, the text is "(814,0,3,12,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (ranktype).Append (',');
			            res.Append (actid).Append (',');
			            res.Append (ranknum).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_actchapt_ranknum_s2c
}//end namespace 
