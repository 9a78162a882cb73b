/*
 * Defines message 792, a reply carrying a byte result and a byte count of claims. Unmarshal turns
 * the received bytes into a Data by reading the ushort id and then the two bytes. Process then
 * invokes every subscribed handler with that Data, or logs when there is none. Marshal produces
 * the same layout from a Data.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class obtainwealth_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 792;

    event ProtocolDelegate onReciveEvent;
    public static ushort GetMsgId()
    {
        return MSGID;
    }
    public void AddReciveListener(ProtocolDelegate p)
    {
        onReciveEvent += p;
    }
    /// <summary>
    /// Removing a delegate that was never added leaves the event unchanged.
    /// </summary>
    public void RemoveReciveListener(ProtocolDelegate p)
    {
        onReciveEvent -= p;
    }
    /// <summary>
    /// data is passed through as an object, so handlers have to cast it back to
    /// obtainwealth_s2c.Data.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:obtainwealth_s2c no handle ");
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
        public Byte result;
        // 领取次数
        public Byte moneytimes;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            result = (byte)0;
            moneytimes = (byte)0;
        }

        // 全参数构造函数
        public Data(					
                Byte _result,
                Byte _moneytimes)
        {
            msgid = MSGID;

            result = _result;
            moneytimes = _moneytimes;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			// msgid is written first, and Unmarshal reads it as a ushort, so its width must match
			// ProtocolType.
			os.Marshal(msgid);
			os.Marshal(result);
			os.Marshal(moneytimes);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			result = os.Unmarshal_byte();
			moneytimes = os.Unmarshal_byte();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With result 1 and moneytimes 3, this gives (792,1,3,). Each field is followed by a
            // comma before the closing parenthesis.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(result).Append(',');
			_sb_.Append(moneytimes).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
