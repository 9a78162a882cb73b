/*
 * Defines message 963, a reply with three single-byte fields: day, opstate and state. Unmarshal
 * turns the received bytes into a Data by reading a ushort id followed by the three bytes. Process
 * then gives that Data to every subscribed handler, or logs when nothing is subscribed. Marshal
 * writes the same four values in the same order.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class openserver_get_gift_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 963;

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
    /// Handlers run in the order they were added. If one throws, the handlers after it are not
    /// called.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
        else
        {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:openserver_get_gift_s2c no handle ");
        }
    }
    public byte[] Marshal(object data)
    {
        OctetsStream _os_ = new OctetsStream();
        ((Data)data).Marshal(_os_);
        return _os_.GetBytes();
    }
    /// <summary>
    /// A new Data is created on every call, so separate decodes never share an object.
    /// </summary>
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
        public Byte day;
        public Byte opstate;
        public Byte state;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            day = (byte)0;
            opstate = (byte)0;
            state = (byte)0;
        }

        // 全参数构造函数
        public Data(					
                Byte _day,
                Byte _opstate,
                Byte _state)
        {
            msgid = MSGID;

            day = _day;
            opstate = _opstate;
            state = _state;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			// The order must match Unmarshal: id, day, opstate, state.
			os.Marshal(msgid);
			os.Marshal(day);
			os.Marshal(opstate);
			os.Marshal(state);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			day = os.Unmarshal_byte();
			opstate = os.Unmarshal_byte();
			state = os.Unmarshal_byte();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With day 2, opstate 1 and state 0, this gives (963,2,1,0,).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(day).Append(',');
			_sb_.Append(opstate).Append(',');
			_sb_.Append(state).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
