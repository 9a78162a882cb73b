/*
 * Defines message 791, whose payload is only the message id followed by an http_auth value.
 * Building a Data asks the NetworkManager singleton for the auth object that matches this id. That
 * singleton must therefore be set up before any Data is created, including the one Unmarshal
 * makes. Marshal writes the id and then auth, and Unmarshal reads them back in that order into the
 * auth object obtained at construction. Process forwards a decoded object to subscribed handlers,
 * or logs when there are none.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class obtainwealth_c2s : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 791;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:obtainwealth_c2s no handle ");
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

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            // auth is looked up by msgid here, so callers never pass it in.
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Unmarshal decodes into the auth instance the constructor supplied; it does not
			// create a new one.
			auth.Unmarshal(os);

            return os;
		}

        // toString方法
        public override string ToString()
        {
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(auth).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
