using System; 
using System.Collections.Generic;
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:更新角色排名 
	/// msg des:
    /// msg returnname:update_role_rankno_s2c 
	/// 
	/// msgid:80501 
    /// </summary>
    public class update_role_rankno_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// Notice id for role rank numbers.
        /// </summary>
        public static readonly ushort MSGID = 805;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_role_rankno_s2c" + " no handle "  );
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



	    /// <summary>
	    /// Wire layout: msgid, a ushort count, then that many kv entries.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public List<kv> rankno;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 805;
		        rankno = new List<kv> ();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(List<kv> rankno ) {
	 	        msgid = 805;
		        this.rankno = rankno;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        // The count is a ushort, so the list must hold at most 65535 entries or the count
		        // wraps around.
		        os.Marshal((ushort)rankno.Count);		// Marshal container: rankno
		        foreach (kv item0_ in rankno)	{ 
			         os.Marshal(item0_); 
		        }		// Marshal container: end of rankno
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
		        // Each entry is decoded into a new kv and appended. A count of 0 leaves the list
		        // empty.
		        for( int nSize_ = (int)os.Unmarshal_ushort();nSize_>0;nSize_-- )	{		// Unmarshal container: rankno
			        kv val0_ = new kv();
			        val0_.Unmarshal(os);
			        rankno.Add(val0_);
		        }		// Unmarshal container: end of rankno
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append ('[');
			            foreach (kv item_ in rankno) {
				             res.Append (item_).Append (',');
			            }
			            res.Append (']');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_role_rankno_s2c
}//end namespace 
