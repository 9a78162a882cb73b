/*
 * Builds, encodes and decodes four message records with ids 595, 596, 593 and 594. Each is a
 * MonoBehaviour implementing IProtocol that wraps a nested Data record. Marshal casts the object
 * it is given to Data and lets Data.Marshal write the fields into a new OctetsStream in
 * declaration order. Unmarshal builds a default Data and reads the same fields back in that same
 * order, so the two methods must always change together. Process hands any object it receives to
 * the handlers registered through AddReciveListener. The two request records (595 and 593) also
 * hold an http_auth taken from the NetworkManager singleton whenever a Data is constructed.
 */
using System; 
using System.Collections.Generic;
using System.Collections.Concurrent; 

////////////////原子结构体定义///////////////////////
namespace msg_class
{
    /// <summary>
    /// msg name:升阶 
	/// msg des:1:升阶用2个属性
    /// msg returnname:up_weapon_grade_s2c 
	/// 
	/// msgid:59501 59601 
    /// </summary>
    public class up_weapon_grade_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            // Returns the static MSGID, which holds the same value (595) that both Data
            // constructors put into Data.msgid, the first field on the wire.
            return MSGID;
        }
        /// <summary>
        /// This is static readonly rather than const, so it is read at run time. Data.Marshal
        /// writes Data.msgid and not this field, so a change here must also be made in both Data
        /// constructors.
        /// </summary>
        public static readonly ushort MSGID = 595;
     
        /// <summary>
        /// A multicast event. Each AddReciveListener call appends one handler, so adding the same
        /// delegate twice makes Process call it twice.
        /// </summary>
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
            // Removes one occurrence of the handler. Removing a delegate that was never added
            // leaves the event as it was.
            onReciveEvent -= p ;
        }
        public void Process(object data  )   {
            // With no handler subscribed, the object is delivered nowhere and only a log line is
            // written.
            if( onReciveEvent   != null  ){
                // Handlers run in the order they were added. If one throws, the handlers after it
                // are skipped and the exception leaves Process.
                onReciveEvent(data)  ;
            }else{
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:up_weapon_grade_c2s" + " no handle "  );
            }
        }
        
        /// <summary>
        /// 封包
        /// <summary>
        public byte[] Marshal(object _data)
        {
            OctetsStream _os_ = new OctetsStream();
            // The cast throws InvalidCastException for any object that is not this class's own
            // Data. A null argument passes the cast and then fails on rec.Marshal.
            Data  rec = (Data)_data ;
            rec.Marshal(_os_);
            return _os_.GetBytes(); 
        }
        /// <summary>
        /// 解包
        /// <summary>
        public object Unmarshal(byte[] stream  )
        {
            // The parameterless constructor is used so that auth and consum_slots already exist.
            // Data.Unmarshal fills auth in place and appends to the list, and it would hit null
            // references without them.
            Data data = new Data(); 
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    /// <summary>
	    /// Field order here is also the wire order. Adding, removing or reordering a field has to
	    /// be done in Marshal, Unmarshal and ToString together, and the other end of the connection
	    /// must match.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public http_auth auth;
	        public uint slot;//主武器id
	        public List<uint> consum_slots;//材料id
	        public uint weapon_slot;//万能石slot
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 595;
                // A fresh auth is requested from the NetworkManager singleton for this msgid every
                // time a Data is built. This includes the empty instance that Unmarshal creates
                // and then overwrites from the stream.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        slot = 0;
		        // Starts empty so that Unmarshal can append decoded entries directly.
		        consum_slots = new List<uint> ();
		        weapon_slot = 0;
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(uint slot,List<uint> consum_slots,uint weapon_slot ) {
	 	        msgid = 595;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        this.slot = slot;
		        // Keeps the caller's list reference, so whatever the list holds when Marshal runs
		        // is what gets written. A null list makes Marshal throw when it reads Count.
		        this.consum_slots = consum_slots;
		        this.weapon_slot = weapon_slot;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        // msgid goes first. Unmarshal reads it back without comparing it to 595.
		        os.Marshal(msgid);
		        os.Marshal(auth);
		        os.Marshal(slot);
		        // The list is prefixed by its length as a ushort, and the cast keeps only the low
		        // 16 bits. The list must stay under 65,536 entries for the prefix to match the
		        // items written after it. For consum_slots {12, 15} this writes 2, then 12, then
		        // 15.
		        os.Marshal((ushort)consum_slots.Count);		// Marshal container: consum_slots
		        foreach (uint item0_ in consum_slots)	{ 
			         os.Marshal(item0_); 
		        }		// Marshal container: end of consum_slots
		        // weapon_slot comes after the list, so a reader must consume exactly the prefixed
		        // number of uints before it reaches this field.
		        os.Marshal(weapon_slot);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // Reads in exactly the order Marshal writes. Any mismatch shifts every field after
		        // it.
		        msgid = os.Unmarshal_ushort();
				// auth is filled in place, so it must already be non-null; both constructors
				// ensure this by asking NetworkManager for one.
				auth.Unmarshal(os);
		        slot = os.Unmarshal_uint();
		        // The count is read once into nSize_ and counted down, and a count of 0 skips the
		        // loop. Entries are appended, so a Data that already holds entries keeps them,
		        // either from a second Unmarshal call or from a list passed to the constructor.
		        for( int nSize_ = (int)os.Unmarshal_ushort();nSize_>0;nSize_-- )	{		// Unmarshal container: consum_slots
			        uint val0_ = os.Unmarshal_uint();
			        consum_slots.Add(val0_);
		        }		// Unmarshal container: end of consum_slots
		        weapon_slot = os.Unmarshal_uint();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // Produces "(msgid,auth,slot,[items,]weapon_slot,)". For slot 7,
			            // consum_slots {3, 4} and weapon_slot 9, the text is "(595," then auth's
			            // own text, then ",7,[3,4,]9,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (auth).Append (',');
			            res.Append (slot).Append (',');
			            res.Append ('[');
			            foreach (uint item_ in consum_slots) {
				             res.Append (item_).Append (',');
			            }
			            res.Append (']');
			            res.Append (weapon_slot).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class up_weapon_grade_c2s


    /// <summary>
    /// msg name:升阶 
	/// msg des:1:升阶用2个属性
    /// msg returnname:up_weapon_grade_s2c 
	/// 
	/// msgid:59501 59601 
    /// </summary>
    public class up_weapon_grade_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 596; both Data constructors set the same value into Data.msgid.
        /// </summary>
        public static readonly ushort MSGID = 596;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:up_weapon_grade_s2c" + " no handle "  );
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
            // The default constructor leaves newitem_slot at 0 until Unmarshal reads the real
            // value.
            Data data = new Data(); 
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    /// <summary>
	    /// This payload has no auth field, only msgid followed by one uint.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public uint newitem_slot;//主武器id
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 596;
		        newitem_slot = 0;
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(uint newitem_slot ) {
	 	        msgid = 596;
		        this.newitem_slot = newitem_slot;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        os.Marshal(newitem_slot);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // Same order as Marshal: the id first, then newitem_slot.
		        msgid = os.Unmarshal_ushort();
		        newitem_slot = os.Unmarshal_uint();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For newitem_slot 42 the text is "(596,42,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (newitem_slot).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class up_weapon_grade_s2c


    /// <summary>
    /// msg name:升级 
	/// msg des:
    /// msg returnname:up_weapon_level_s2c 
	/// 
	/// msgid:59301 59401 
    /// </summary>
    public class up_weapon_level_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 593; this is also the value Data writes as its first field and passes to GetHttpAuth.
        /// </summary>
        public static readonly ushort MSGID = 593;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:up_weapon_level_c2s" + " no handle "  );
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
            // A default Data is needed here because its auth and consum_slots are filled in place
            // by Data.Unmarshal.
            Data data = new Data(); 
            data.Unmarshal(new OctetsStream(new Octets(stream))); 
            return data; 
        }



	    /// <summary>
	    /// Same layout as the 595 request without weapon_slot, so the encoded data ends right after
	    /// the last list entry.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
	        public http_auth auth;
	        public uint slot;//主武器id
	        public List<uint> consum_slots;//材料id
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 593;
                // auth is fetched for msgid 593, so it is tied to this message rather than to the
                // 595 request.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        slot = 0;
		        consum_slots = new List<uint> ();
	        }

		
            /// <summary>
            /// 构造函数
            /// <summary>
	        public Data(uint slot,List<uint> consum_slots ) {
	 	        msgid = 593;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		        this.slot = slot;
		        this.consum_slots = consum_slots;
	        }

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        os.Marshal(msgid);
		        os.Marshal(auth);
		        os.Marshal(slot);
		        // The ushort length prefix keeps only the low 16 bits of Count, so the list must
		        // stay under 65,536 entries for the reader to stay in step.
		        os.Marshal((ushort)consum_slots.Count);		// Marshal container: consum_slots
		        foreach (uint item0_ in consum_slots)	{ 
			         os.Marshal(item0_); 
		        }		// Marshal container: end of consum_slots
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
		        slot = os.Unmarshal_uint();
		        // Appends each decoded uint; a count of 0 leaves the list as the constructor made
		        // it.
		        for( int nSize_ = (int)os.Unmarshal_ushort();nSize_>0;nSize_-- )	{		// Unmarshal container: consum_slots
			        uint val0_ = os.Unmarshal_uint();
			        consum_slots.Add(val0_);
		        }		// Unmarshal container: end of consum_slots
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // For slot 5 and consum_slots {1}, the text is "(593," then auth's text,
			            // then ",5,[1,])".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (auth).Append (',');
			            res.Append (slot).Append (',');
			            res.Append ('[');
			            foreach (uint item_ in consum_slots) {
				             res.Append (item_).Append (',');
			            }
			            res.Append (']');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class up_weapon_level_c2s


    /// <summary>
    /// msg name:升级 
	/// msg des:
    /// msg returnname:up_weapon_level_s2c 
	/// 
	/// msgid:59301 59401 
    /// </summary>
    public class up_weapon_level_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        /// <summary>
        /// 获取协议id
        /// <summary>
        public static ushort GetMsgId()
        {
            return MSGID;
        }
        /// <summary>
        /// 594; Data.msgid is set to the same value in its only constructor.
        /// </summary>
        public static readonly ushort MSGID = 594;
     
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
                NGUIDebug.Log("!!!!!!!! error: s2c "  + " msgname:up_weapon_level_s2c" + " no handle "  );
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
	    /// Carries only msgid, so there is no constructor with parameters. A decoded object holds
	    /// nothing besides the id that was read.
	    /// </summary>
	    public class Data: IMarshal{

		     
	        public ushort msgid;
            /// <summary>
            /// 构造函数
            /// <summary>		
	        public Data() {
	 	        msgid = 594;
	        }

		

                 	
            /// <summary>
            /// 封包
            /// <summary>		
	        public OctetsStream Marshal(OctetsStream os) {
		        // The whole encoded payload is this single ushort.
		        os.Marshal(msgid);
		        return os;
	        }
		
            /// <summary>
            /// 解包
            /// <summary>
	        public OctetsStream Unmarshal(OctetsStream os) {
		        // Overwrites the 594 set by the constructor with whatever id the stream holds.
		        msgid = os.Unmarshal_ushort();
		        return os;
	        }


                /// <summary>
                /// 使用StringBuilder进行字符拼接
                /// <summary>
	            public override string  ToString() {		            
			            // Produces "(" + msgid + ",)", for example "(594,)".
			            var res = new System.Text.StringBuilder();
			            res.Append ('(');
			            res.Append (msgid).Append (',');
			            res.Append (')');
			            return res.ToString ();
                            
                    }
	    }//end class data define	
    }//end class up_weapon_level_s2c
}//end namespace 
