/*
 * Defines protocol 112, whose payload is the message id and a signed 16-bit result.
 * Marshal(object) writes msgid then result into a new OctetsStream, and Unmarshal(byte[]) reads
 * them back in that order into a fresh Data without calling NetworkManager. Process passes the
 * decoded object to listeners added with AddReciveListener, and logs through NGUIDebug when none
 * is registered.
 */
using UnityEngine;

namespace msg_class {
    public class reconnect_s2c: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 112;
        public class Data: IMarshal {
            public ushort msgid;
            /// <summary>
            /// result is a short, so it can hold negative values and must be read with
            /// Unmarshal_short rather than the ushort reader used for msgid.
            /// </summary>
            public short result;
            public Data()
            {	msgid = 112;
                // A parameterless Data carries result 0 until Unmarshal overwrites it.
                result = 0;
            }
            public Data(short result)
            {	msgid = 112;
                this.result = result;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                os.Marshal(result);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // The bytes after the id are read as a signed short.
                result = os.Unmarshal_short();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(result).Append(',');
                // result -1 renders as "(112,-1,)".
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:reconnect_s2c no handle ");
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
