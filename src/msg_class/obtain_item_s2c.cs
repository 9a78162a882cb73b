/*
 * Defines message 588, whose payload is a byte result and two 32-bit integers. Unmarshal wraps the
 * received bytes in an OctetsStream and fills a new Data field by field. Process then passes that
 * object to every subscribed handler, or logs a line when none is subscribed. Marshal writes a
 * Data back out in the same order: ushort id, byte, int, int.
 */
using System;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class obtain_item_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 588;

    /// <summary>
    /// This is a private multicast event, and Process is the only place it fires.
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:obtain_item_s2c no handle ");
        }
    }
    public byte[] Marshal(object data)
    {
        // Each call starts a new stream, so the returned array holds only this one message.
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
        public Byte addresut;
        public Int32 protoid;
        public Int32 itmenum;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            addresut = (byte)0;
            protoid = (int)0;
            itmenum = (int)0;
        }

        // 全参数构造函数
        public Data(					
                Byte _addresut,
                Int32 _protoid,
                Int32 _itmenum)
        {
            msgid = MSGID;

            addresut = _addresut;
            protoid = _protoid;
            itmenum = _itmenum;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			// Unmarshal reads these fields back in the same order with matching types. Reordering
			// or retyping a field here must be mirrored there, or every later field is misread.
			os.Marshal(msgid);
			os.Marshal(addresut);
			os.Marshal(protoid);
			os.Marshal(itmenum);

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			addresut = os.Unmarshal_byte();
			protoid = os.Unmarshal_int();
			itmenum = os.Unmarshal_int();

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // With addresut 1, protoid 3001 and itmenum 2, this yields (588,1,3001,2,), with a
            // comma after every field.
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(addresut).Append(',');
			_sb_.Append(protoid).Append(',');
			_sb_.Append(itmenum).Append(',');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
