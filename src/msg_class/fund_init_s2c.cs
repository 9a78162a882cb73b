/*
 * Carries a list of fundstate records from server to client. On the wire, the list follows msgid
 * as a ushort count and then each fundstate's own encoding, which holds a fundid and a counted
 * list of ushort values. Unmarshal starts from the empty list the parameterless constructor
 * creates and appends each decoded record. Process hands the result to listeners.
 */
using msg_class;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
namespace msg_class
{
    public class fund_init_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public List<fundstate> list;

            public Data()
            {
                msgid = fund_init_s2c.MSGID;
                list = new List<fundstate>();
            }
            /// <summary>
            /// Keeps the given list reference, so later changes by the caller show up in what
            /// Marshal writes.
            /// </summary>
            public Data(List<fundstate> list)
            {
                msgid = fund_init_s2c.MSGID;
                this.list = list;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                // Only the low 16 bits of Count are written, so at most 65535 fundstate entries
                // fit.
                os.Marshal((ushort)this.list.Count);
                foreach (fundstate v in this.list) {
                    os.Marshal(v);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                int listCount = os.Unmarshal_ushort();
                while (listCount > 0) {
                    // A new fundstate for each element gives each one its own empty statelist to
                    // fill.
                    fundstate v = new fundstate();
                    v.Unmarshal(os);
                    this.list.Add(v);
                    listCount -= 1;
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                // For example, one fundstate with fundid 2 and states [1] prints
                // "(931,[(2,[1,]),])".
                s.Append("[");
                foreach (fundstate v in this.list) {
                    s.Append(v).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 931;
        public static ushort GetMsgId() { return fund_init_s2c.MSGID; }
        private event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
		public void RemoveReciveListener(ProtocolDelegate p){
				onReciveEvent -= p;
		}
        public void Process(object data)
        {
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_init_s2c no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
