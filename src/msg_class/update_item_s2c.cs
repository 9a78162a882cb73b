/*
 * Encodes and decodes message 581. Its payload is a long itemid followed by a list of kv records
 * prefixed with a ushort count. Marshal writes each kv through OctetsStream. Unmarshal creates and
 * decodes a new kv for every counted entry, appending each to attrs. Process passes any object to
 * the registered handlers, or only logs when none are registered.
 */
using System; 
using System.Collections.Generic;
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:更新物品 
	/// msg des:
    /// msg returnname:update_item_s2c 
	/// 
	/// msgid:58101 
    /// </summary>
    public class update_item_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 581; both Data constructors set the same value.
        /// </summary>
        public static readonly ushort MSGID = 581;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_item_s2c" + " no handle "  );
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
            // The default constructor provides an empty attrs list for Unmarshal to append to.
            Data data = new Data(); 
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        /// <summary>
	        /// A long, so it is read back with Unmarshal_long; the two calls must stay the same
	        /// width.
	        /// </summary>
	        public long itemid;
	        public List<kv> attrs;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 581;
		        itemid = 0;
		        // Starts empty; Unmarshal appends each decoded entry here.
		        attrs = new List<kv> ();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(long itemid,List<kv> attrs ) {
	 	        msgid = 581;
		        this.itemid = itemid;
		        // Keeps the caller's list. A null list makes Marshal throw when it reads Count.
		        this.attrs = attrs;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        os.Marshal(itemid);
		        // The ushort cast keeps only the low 16 bits of Count, so attrs must stay under
		        // 65,536 entries. For three attributes this writes 3 followed by the three kv
		        // records.
		        os.Marshal((ushort)attrs.Count);		// Marshal container: attrs
		        foreach (kv item0_ in attrs)	{ 
			         // Each kv is handed to OctetsStream in list order, and the reader rebuilds
			         // them in that same order.
			         os.Marshal(item0_); 
		        }		// Marshal container: end of attrs
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
		        itemid = os.Unmarshal_long();
		        // A count of 0 skips the loop and leaves attrs empty.
		        for( int nSize_ = (int)os.Unmarshal_ushort();nSize_>0;nSize_-- )	{		// Unmarshal container: attrs
			        // A new kv for every entry, so each list element is a separate object.
			        kv val0_ = new kv();
			        val0_.Unmarshal(os);
			        attrs.Add(val0_);
		        }		// Unmarshal container: end of attrs
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For itemid 100 and two attributes, the text is "(581,100,[" followed by
			            // each kv's text and a comma, then "])".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (itemid).Append (',');
			            res.Append ('[');
			            foreach (kv item_ in attrs) {
				             res.Append (item_).Append (',');
			            }
			            res.Append (']');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_item_s2c
}//end namespace 
