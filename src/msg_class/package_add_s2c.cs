/*
 * Defines protocol 1003, a payload of a byte page id and a ushort count with no auth block.
 * Marshal(object) casts its argument to Data and writes msgid, pageid and add_num into a new
 * OctetsStream. Unmarshal(byte[]) reads them back in that order into a fresh Data. Process
 * forwards the decoded object to listeners added through AddReciveListener, and logs through
 * NGUIDebug when the event has none.
 */
using UnityEngine;

namespace msg_class {
    public class package_add_s2c: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 1003;
        public class Data: IMarshal {
            public ushort msgid;
            public byte pageid;
            public ushort add_num;
            public Data()
            {	msgid = 1003;
                pageid = 0;
                add_num = 0;
            }
            /// <summary>
            /// Unlike the request types, no NetworkManager call happens here, so this Data can be
            /// built without that singleton.
            /// </summary>
            public Data(byte pageid, ushort add_num)
            {	msgid = 1003;
                this.pageid = pageid;
                this.add_num = add_num;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                // The byte page id sits between the ushort msgid and the ushort count, so the read
                // order in Unmarshal must match it exactly.
                os.Marshal(pageid);
                os.Marshal(add_num);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                pageid = os.Unmarshal_byte();
                add_num = os.Unmarshal_ushort();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(pageid).Append(',');
                // pageid 4 and add_num 10 render as "(1003,4,10,)".
                sb.Append(add_num).Append(',');
                sb.Append(')');
                return sb.ToString();
            }
        }public static ushort GetMsgId() {
            return MSGID;
        }event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p) {
            onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p) {
            onReciveEvent -= p;
        }
        public void Process(object data) {
            if(onReciveEvent != null) {
                onReciveEvent(data);
            }
            else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:package_add_s2c no handle ");
            }
        }
        public byte[] Marshal(object data) {
            OctetsStream os = new OctetsStream();
            Data rpcdata = (Data)data;
            return rpcdata.Marshal(os).GetBytes();
        }
        public object Unmarshal(byte[] stream) {
            Data rpcdata = new Data();
            rpcdata.Unmarshal(new OctetsStream(new Octets(stream)));
            return rpcdata;
        }
    }
}
