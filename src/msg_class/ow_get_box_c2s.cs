/*
 * Defines message 794, a request carrying an http_auth value and a byte count. Each constructor
 * asks the NetworkManager singleton for auth by message id, so that singleton must exist before
 * any Data is built, including the one Unmarshal creates. Marshal writes id, auth and times.
 * Unmarshal reads them in the same order and decodes auth into the instance from construction.
 * Process forwards decoded data to subscribers, or logs when none are present.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class ow_get_box_c2s : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 794;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:ow_get_box_c2s no handle ");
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
        public Byte times;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            times = (byte)0;
        }

        // 全参数构造函数
        public Data(					
                Byte _times)
        {
            msgid = MSGID;
            // auth is always fetched here and never taken from the caller.
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);

            times = _times;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			// times sits after auth, so Unmarshal reaches it only after auth has consumed its
			// bytes.
			os.Marshal(times);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			times = os.Unmarshal_byte();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With times 2, this gives (794,<auth>,2,).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(auth).Append(',');
			_sb_.Append(times).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
