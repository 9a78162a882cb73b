/*
 * Defines message 762, which carries an http_auth value and a list of mailflag entries. Each Data
 * constructor fetches auth from the NetworkManager singleton using the message id, so that
 * singleton must exist before construction. Marshal writes the id, the auth, a ushort count and
 * then each mailflag. Unmarshal reads the same sequence, fills the auth object the constructor
 * created and appends the decoded entries to the list. Process passes decoded data to subscribed
 * handlers, or logs when none are attached.
 */
using System;
using System.Collections.Generic;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class op_mail_c2s : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 762;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:op_mail_c2s no handle ");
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
        // 邮件处理标记
        public List<mailflag> mailoplist;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            // The list starts empty because Unmarshal appends to it.
            mailoplist = new List<mailflag>();
        }

        // 全参数构造函数
        public Data(					
                List<mailflag> _mailoplist)
        {
            msgid = MSGID;
            auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);

            // The caller's list is stored by reference, so later changes to that list show up in
            // what Marshal writes.
            mailoplist = _mailoplist;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(auth);
			// The count prefix tells the reader how many mailflag records follow. An empty list
			// writes only the count 0.
			os.Marshal((ushort)mailoplist.Count);
			foreach (mailflag _v  in mailoplist){
				os.Marshal(_v);
			}

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// The loop runs count times, and each record is read into a fresh mailflag before it
			// is appended.
			for (int _c_ = os.Unmarshal_ushort(); _c_>0; --_c_){
				mailflag _v  = new mailflag();
				_v.Unmarshal(os);
				mailoplist.Add(_v);
			}

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With entries a and b, this produces (762,<auth>,[a,b,]).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(auth).Append(',');
			_sb_.Append('[');
			foreach (mailflag _v  in mailoplist){
				_sb_.Append(_v).Append(',');
			}
			_sb_.Append(']');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
