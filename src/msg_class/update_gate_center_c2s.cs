/*
 * Encodes and decodes message 11. Its payload is msgid, an http_auth, a length-prefixed list of
 * ushort values and a nested gate_player record. Both constructors fetch auth from the
 * NetworkManager singleton for msgid 11. Unmarshal reads into the auth, list and gate objects that
 * the default constructor creates, in the same order Marshal writes them. Process passes any
 * object to the registered handlers, or only logs when none are registered.
 */
using System; 
using System.Collections.Generic;
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:玩家登陆大厅 
	/// msg des:1:请求返回1:200初始化用户的基本信息
    /// msg returnname:update_gate_center_c2s 
	/// 
	/// msgid:011 
    /// </summary>
    public class update_gate_center_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 11; both Data constructors set this same value and use it to request auth.
        /// </summary>
        public static readonly ushort MSGID = 11;
     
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
                // Reached only when no handler is subscribed, in which case the object goes
                // nowhere.
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:update_gate_center_c2s" + " no handle "  );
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
	    /// Wire order is msgid, auth, serverids count, each serverid, then gate. The list sits
	    /// between two nested records, so its count must be exact for gate to decode correctly.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public http_auth auth;
	        public List<ushort> serverids;
	        public gate_player gate;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 11;
                // Every construction asks the singleton for an auth, including the empty Data
                // built by Unmarshal.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        // Starts empty so that decoded ids can be appended.
		        serverids = new List<ushort> ();
		        // Created so that Unmarshal can decode gate in place.
		        gate = new gate_player();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(List<ushort> serverids,gate_player gate ) {
	 	        msgid = 11;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        // Keeps the caller's list and gate objects. Later changes to them are what Marshal
		        // writes, and a null list makes Marshal throw at Count.
		        this.serverids = serverids;
		        this.gate = gate;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        os.Marshal(auth);
		        // The length prefix is a ushort cast that keeps only the low 16 bits. For
		        // serverids {1, 2} this writes 2, 1, 2, and a list must stay under 65,536 entries
		        // for the count to match.
		        os.Marshal((ushort)serverids.Count);		// Marshal container: serverids
		        foreach (ushort item0_ in serverids)	{ 
			         os.Marshal(item0_); 
		        }		// Marshal container: end of serverids
		        os.Marshal(gate);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
		        // Each decoded id is appended, so entries already in the list are kept.
		        for( int nSize_ = (int)os.Unmarshal_ushort();nSize_>0;nSize_-- )	{		// Unmarshal container: serverids
			        ushort val0_ = os.Unmarshal_ushort();
			        serverids.Add(val0_);
		        }		// Unmarshal container: end of serverids
		        // gate is read last, after exactly the counted number of ushorts.
		        gate.Unmarshal(os);
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For serverids {1, 2}, the text is "(11," then auth's text, then
			            // ",[1,2,]", then gate's text, then ",)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (auth).Append (',');
			            res.Append ('[');
			            foreach (ushort item_ in serverids) {
				             res.Append (item_).Append (',');
			            }
			            res.Append (']');
			            res.Append (gate).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class update_gate_center_c2s
}//end namespace 
