/*
 * Defines message 962, a request holding an http_auth value, a 64-bit role id and a day number.
 * Both constructors take auth from the NetworkManager singleton using the message id. That
 * singleton must therefore be ready before any Data is made, including during Unmarshal. Marshal
 * writes id, auth, role id and day in that order, and Unmarshal reads them back the same way,
 * decoding auth into the instance obtained at construction. Process forwards a decoded object to
 * subscribed handlers, or logs when there are none.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class openserver_get_gift_c2s : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 962;

    event ProtocolDelegate onReciveEvent;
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
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:openserver_get_gift_c2s no handle ");
        }
    }
    public byte[] Marshal(object data)
    {
        OctetsStream _os_ = new OctetsStream();
        ((Data)data).Marshal(_os_);
        return _os_.GetBytes();
    }
    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
        data.Unmarshal(new OctetsStream(new Octets(stream)));
        return data;
    }
    
    public class Data : IMarshal
    {
        // 无label声明的变量
        public ProtocolType msgid;
        public http_auth auth;
        public UInt64 roleid;
        // 领取的天数
        public Byte day;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            roleid = (ulong)0;
            day = (byte)0;
        }

        // 全参数构造函数
        public Data(					
                UInt64 _roleid,
                Byte _day)
        {
            msgid = MSGID;
            // Callers supply only roleid and day; auth is never a parameter.
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);

            roleid = _roleid;
            day = _day;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			// roleid goes out through the ulong overload and is read back with Unmarshal_ulong, so
			// the field type and both calls must stay in step.
			os.Marshal(roleid);
			os.Marshal(day);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			roleid = os.Unmarshal_ulong();
			day = os.Unmarshal_byte();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With roleid 10001 and day 3, the text is (962,<auth>,10001,3,), with auth rendered
            // by its own ToString.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(auth).Append(',');
			_sb_.Append(roleid).Append(',');
			_sb_.Append(day).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }
}
}
