/*
 * Defines message 763, whose payload is a list of mailflag entries. Unmarshal builds a Data with
 * an empty list and reads the ushort id, then a ushort count and that many mailflag records.
 * Process hands the result to subscribed handlers, or logs if none are subscribed. Marshal writes
 * the same layout from a Data, so both sides must agree on mailflag's own format.
 */
using System;
using System.Collections.Generic;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class op_mail_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 763;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:op_mail_s2c no handle ");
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
        public List<mailflag> maillist;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            // Unmarshal appends to this list, so it must start empty for the decoded data to match
            // the message.
            maillist = new List<mailflag>();
        }

        // 全参数构造函数
        public Data(					
                List<mailflag> _maillist)
        {
            msgid = MSGID;

            // Passing null here leaves maillist null, and Marshal would then throw when it reads
            // Count.
            maillist = _maillist;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal((ushort)maillist.Count);
			foreach (mailflag _v  in maillist){
				os.Marshal(_v);
			}

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// For a count of 2, the loop runs with _c_ = 2 and then 1 and appends two entries in
			// the order they arrive.
			for (int _c_ = os.Unmarshal_ushort(); _c_>0; --_c_){
				mailflag _v  = new mailflag();
				_v.Unmarshal(os);
				maillist.Add(_v);
			}

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With two entries a and b, this gives (763,[a,b,]).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append('[');
			foreach (mailflag _v  in maillist){
				_sb_.Append(_v).Append(',');
			}
			_sb_.Append(']');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
