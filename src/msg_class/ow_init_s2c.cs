/*
 * Defines message 793, a list of ow_box records. Unmarshal reads the ushort id, then a ushort
 * count and that many boxes, each decoded into a new ow_box and appended in order. Process gives
 * the resulting Data to subscribed handlers, or logs when none are subscribed. Marshal writes the
 * id, the count from boxlist.Count and every box in list order.
 */
using System;
using System.Collections.Generic;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class ow_init_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 793;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:ow_init_s2c no handle ");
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
        public List<ow_box> boxlist;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            // Unmarshal appends to this list and relies on it starting empty.
            boxlist = new List<ow_box>();
        }

        // 全参数构造函数
        public Data(					
                List<ow_box> _boxlist)
        {
            msgid = MSGID;

            boxlist = _boxlist;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			// The count prefix comes before the boxes. An empty list writes only this count of 0.
			os.Marshal((ushort)boxlist.Count);
			foreach (ow_box _v  in boxlist){
				os.Marshal(_v);
			}

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			// Each pass creates a fresh ow_box, so the entries never share an instance.
			for (int _c_ = os.Unmarshal_ushort(); _c_>0; --_c_){
				ow_box _v  = new ow_box();
				_v.Unmarshal(os);
				boxlist.Add(_v);
			}

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // Two boxes render as (793,[(1,100,0,),(2,200,1,),]).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append('[');
			foreach (ow_box _v  in boxlist){
				_sb_.Append(_v).Append(',');
			}
			_sb_.Append(']');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
