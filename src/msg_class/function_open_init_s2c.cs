/*
 * Carries two lists of funlist entries, funids and usedids, from server to client and hands the
 * decoded lists to listeners. Each list goes on the wire as a ushort count followed by that many
 * funlist records, funids first and usedids second. Unmarshal relies on the parameterless
 * constructor creating both lists empty, because decoding only appends to them.
 */
using msg_class;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
namespace msg_class
{
    public class function_open_init_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public List<funlist> funids;
            public List<funlist> usedids;

            public Data()
            {
                msgid = function_open_init_s2c.MSGID;
                funids = new List<funlist>();
				usedids = new List<funlist>();
            }
            /// <summary>
            /// Stores the caller's list references as given. Neither may be null, because Marshal
            /// and ToString read Count and iterate both lists.
            /// </summary>
            public Data(List<funlist> funids,List<funlist> usedids)
            {
                msgid = function_open_init_s2c.MSGID;
                this.funids = funids;
				this.usedids = usedids;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                // The count is cast to ushort, which keeps only its low 16 bits, so each list can
                // carry at most 65535 entries.
                os.Marshal((ushort)this.funids.Count);
                foreach (funlist v in this.funids) {
                    os.Marshal(v);
                }
                os.Marshal((ushort)this.usedids.Count);
                foreach (funlist v in this.usedids) {
                    os.Marshal(v);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Example: a count of 2 followed by funids 5 and 9 adds two funlist objects in
                // that order. A count of 0 skips the loop.
                int funidsCount = os.Unmarshal_ushort();
                while (funidsCount > 0) {
                    funlist v = new funlist();
                    v.Unmarshal(os);
                    // Appends rather than replaces, so calling Unmarshal again on the same Data
                    // adds the entries a second time.
                    this.funids.Add(v);
                    funidsCount -= 1;
                }
				
                // usedids begins right after the last funids record, so a wrong funids count
                // shifts everything read after it.
                int usedidsCount = os.Unmarshal_ushort();
                while (usedidsCount > 0) {
                    funlist v = new funlist();
                    v.Unmarshal(os);
                    this.usedids.Add(v);
                    usedidsCount -= 1;
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                // Each list is rendered in brackets, with every element followed by a comma. For
                // example, funids 5 and 9 with no usedids print "(911,[(5,),(9,),][])".
                s.Append("[");
                foreach (funlist v in this.funids) {
                    s.Append(v).Append(",");
                }
                s.Append("]");
                s.Append("[");
                foreach (funlist v in this.usedids) {
                    s.Append(v).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 911;
        public static ushort GetMsgId() { return function_open_init_s2c.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:function_open_init_s2c no handle ");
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
