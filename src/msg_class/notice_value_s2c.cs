/*
 * Defines message 101, whose payload is a notice number and a list of kv entries. Unmarshal wraps
 * the received bytes in an OctetsStream and fills a new Data with the ushort id, the notice, a
 * ushort count and that many kv records. Process then passes the Data to every subscribed
 * ProtocolDelegate, or logs a line when none is subscribed. Marshal does the reverse and writes a
 * Data into a fresh stream. Marshal and Unmarshal in the nested Data read and write the fields in
 * the same order, and the byte layout depends on that.
 */
using System;
using System.Collections.Generic;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class notice_value_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 101;

    /// <summary>
    /// Only Process raises this event. Handlers come and go through the two listener methods, and a
    /// handler added twice runs twice.
    /// </summary>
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:notice_value_s2c no handle ");
        }
    }
    /// <summary>
    /// The cast throws InvalidCastException when data is not a notice_value_s2c.Data.
    /// </summary>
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
        public UInt32 notice;
        public List<kv> values;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            notice = (uint)0;
            values = new List<kv>();
        }

        // 全参数构造函数
        public Data(					
                UInt32 _notice,
                List<kv> _values)
        {
            msgid = MSGID;

            notice = _notice;
            values = _values;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(notice);
			// The list length is written as a ushort before the entries, so Unmarshal knows how
			// many kv records to read.
			os.Marshal((ushort)values.Count);
			foreach (kv _v  in values){
				os.Marshal(_v);
			}

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			notice = os.Unmarshal_uint();
			// The loop reads the count and then that many kv records; a count of 0 leaves values
			// empty. Entries are appended, so the list has to start empty, as the default
			// constructor leaves it.
			for (int _c_ = os.Unmarshal_ushort(); _c_>0; --_c_){
				kv _v  = new kv();
				_v.Unmarshal(os);
				values.Add(_v);
			}

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With notice 7 and entries a and b, this produces (101,7,[a,b,]). Each entry uses its
            // own ToString and is followed by a comma.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(notice).Append(',');
			_sb_.Append('[');
			foreach (kv _v  in values){
				_sb_.Append(_v).Append(',');
			}
			_sb_.Append(']');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
