/*
 * Defines message 795, a reply with a byte state and one ow_box record. Unmarshal reads the ushort
 * id and the byte, then decodes the box into the ow_box that the default constructor made. Process
 * hands the result to subscribed handlers, or logs when none exist. Marshal writes the same three
 * parts and passes the box to os.Marshal for its bytes.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class ow_get_box_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 795;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:ow_get_box_s2c no handle ");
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
        public Byte dostate;
        public ow_box newbox;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            dostate = (byte)0;
            // Unmarshal decodes into this instance rather than allocating one, so it has to exist
            // before reading.
            newbox = new ow_box();
        }

        // 全参数构造函数
        public Data(					
                Byte _dostate,
                ow_box _newbox)
        {
            msgid = MSGID;

            dostate = _dostate;
            // Stores the caller's ow_box reference, not a copy, so later edits to that box change
            // what Marshal writes.
            newbox = _newbox;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(dostate);
			os.Marshal(newbox);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			dostate = os.Unmarshal_byte();
			// The box's three fields are read by ow_box.Unmarshal in its own order.
			newbox.Unmarshal(os);

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With dostate 1 and a box of 2, 500, 0, this gives (795,1,(2,500,0,),).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(dostate).Append(',');
			_sb_.Append(newbox).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
