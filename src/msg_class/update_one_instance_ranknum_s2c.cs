/*
 * Encodes and decodes message 813, whose payload is five ushort fields: msgid, ranktype,
 * instanceid, ranknum and charpttype. Marshal writes them in that order. Unmarshal reads them back
 * in the same order into a fresh Data. Process passes any object to the registered handlers, or
 * only logs when none are registered.
 */
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:通知单个副本战力排名变更 
	/// msg des:
    /// msg returnname:update_one_instance_ranknum_s2c 
	/// 
	/// msgid:81301 
    /// </summary>
    public class update_one_instance_ranknum_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 813; both Data constructors set the same value.
        /// </summary>
        public static readonly ushort MSGID = 813;
     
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
                // Handlers get the object as passed in and must cast it to Data themselves.
                onReciveEvent(data)  ;
            }else{
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_one_instance_ranknum_s2c" + " no handle "  );
            }
        }
        
        /// <summary>
        /// 封包
        /// <summary>
        public byte[] Marshal(object _data)
        {
            OctetsStream _os_ = new OctetsStream();
            // The cast throws InvalidCastException for anything other than this class's Data.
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
	    /// Fixed size with no length prefixes: five ushorts, told apart only by their position.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public ushort ranktype;//排行榜类型 0-战力排行榜
	        public ushort instanceid;//副本id
	        public ushort ranknum;//排名
	        public ushort charpttype;//线上线下组队系统 0-线下 1-线上
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        // Every field defaults to 0 until it is set by the other constructor or by
	 	        // Unmarshal.
	 	        msgid = 813;
		        ranktype = 0;
		        instanceid = 0;
		        ranknum = 0;
		        charpttype = 0;
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(ushort ranktype,ushort instanceid,ushort ranknum,ushort charpttype ) {
	 	        msgid = 813;
		        this.ranktype = ranktype;
		        this.instanceid = instanceid;
		        this.ranknum = ranknum;
		        this.charpttype = charpttype;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        // Writing order is the only thing that tells the fields apart, so it must match
		        // Unmarshal and the other end of the connection.
		        os.Marshal(msgid);
		        os.Marshal(ranktype);
		        os.Marshal(instanceid);
		        os.Marshal(ranknum);
		        os.Marshal(charpttype);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // Reads in the same order as Marshal; swapping two lines would silently swap two
		        // values.
		        msgid = os.Unmarshal_ushort();
		        ranktype = os.Unmarshal_ushort();
		        instanceid = os.Unmarshal_ushort();
		        ranknum = os.Unmarshal_ushort();
		        charpttype = os.Unmarshal_ushort();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For ranktype 0, instanceid 4, ranknum 2 and charpttype 1, the text is
			            // "(813,0,4,2,1,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (ranktype).Append (',');
			            res.Append (instanceid).Append (',');
			            res.Append (ranknum).Append (',');
			            res.Append (charpttype).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_one_instance_ranknum_s2c
}//end namespace 
