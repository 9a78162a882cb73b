/*
 * Defines message 961, which holds an activity state byte and a list of giftstate records.
 * Unmarshal reads the ushort id, the byte, and then a ushort count followed by that many giftstate
 * entries, each decoded by giftstate's own Unmarshal. Process passes the resulting Data to
 * subscribed handlers, or logs when there are none. Marshal writes the same layout and takes the
 * list count from statelist.Count.
 */
using System;
using System.Collections.Generic;
using ProtocolType = System.UInt16;

namespace msg_class
{
    public class openserver_init_s2c : UnityEngine.MonoBehaviour,IProtocol
    {
    public static readonly ProtocolType MSGID = 961;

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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:openserver_init_s2c no handle ");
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
        public Byte actstate;
        public List<giftstate> statelist;

        // 默认构造函数
        public Data()
        {
            msgid = MSGID;
            actstate = (byte)0;
            // The list starts empty, so Unmarshal can append the decoded entries directly.
            statelist = new List<giftstate>();
        }

        // 全参数构造函数
        public Data(					
                Byte _actstate,
                List<giftstate> _statelist)
        {
            msgid = MSGID;

            actstate = _actstate;
            statelist = _statelist;
        }

        // Marshal方法
		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(msgid);
			os.Marshal(actstate);
			// The count comes before the records, so the reader can size its loop.
			os.Marshal((ushort)statelist.Count);
			foreach (giftstate _v  in statelist){
				os.Marshal(_v);
			}

            return os;
		}
		
		// Unmarshal方法
        public OctetsStream Unmarshal(OctetsStream os){
			msgid = os.Unmarshal_ushort();
			actstate = os.Unmarshal_byte();
			// With a count of 3, the loop runs for _c_ = 3, 2 and 1 and appends three giftstate
			// objects. A count of 0 skips the loop and leaves the list empty.
			for (int _c_ = os.Unmarshal_ushort(); _c_>0; --_c_){
				giftstate _v  = new giftstate();
				_v.Unmarshal(os);
				statelist.Add(_v);
			}

            return os;
		}

        // toString方法
        public override string ToString()
        {
            // Entries appear in list order, each followed by a comma, for example
            // (961,1,[g1,g2,]).
            System.Text.StringBuilder _sb_ = new System.Text.StringBuilder();
            _sb_.Append('(');
			_sb_.Append(msgid).Append(',');
			_sb_.Append(actstate).Append(',');
			_sb_.Append('[');
			foreach (giftstate _v  in statelist){
				_sb_.Append(_v).Append(',');
			}
			_sb_.Append(']');
            _sb_.Append(')');
            return _sb_.ToString();
        }
    }

}
}
