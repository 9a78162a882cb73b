/*
 * Defines protocol 1662, whose payload is only its message id. Marshal(object) writes that ushort
 * into a new OctetsStream, and Unmarshal(byte[]) reads it back into a fresh Data, so no
 * NetworkManager call is needed. Process passes the decoded object to listeners added with
 * AddReciveListener, and logs through NGUIDebug when none is registered.
 */
using UnityEngine;

namespace msg_class {
    public class quickbuy_s2c: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 1662;
        public class Data: IMarshal {
            public ushort msgid;
            public Data()
            {	msgid = 1662;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(')');
                // Renders as "(1662,)".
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:quickbuy_s2c no handle ");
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
