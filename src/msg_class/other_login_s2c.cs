/*
 * Defines message 504, which carries nothing but its own id. Unmarshal still builds a Data and
 * reads the ushort id from the received bytes. Process forwards that Data to subscribed handlers,
 * so the fact that the message arrived is the information it carries. When no handler is
 * subscribed, Process only logs. Marshal writes just the id.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class other_login_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 504;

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
    /// <summary>
    /// Handlers receive a Data whose only content is msgid.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:other_login_s2c no handle ");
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

        // 默认构造函数
        public Data()
        {
            // msgid is the only field, so a default Data is already complete.
            msgid = MSGID;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // This always produces (504,) for a Data built here, since msgid is the only field.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
