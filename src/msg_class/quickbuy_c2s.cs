/*
 * Defines protocol 1661, a request that sends a ushort mallid and a uint buynum after the
 * http_auth that NetworkManager supplies for this id. Marshal(object) casts its argument to Data
 * and writes msgid, auth, mallid and buynum into a new OctetsStream. Unmarshal(byte[]) creates a
 * Data through the parameterless constructor and reads the four fields back in the same order.
 * Process forwards the decoded object to listeners added through AddReciveListener, and logs
 * through NGUIDebug when none exists.
 */
using UnityEngine;

namespace msg_class {
    public class quickbuy_c2s: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 1661;
        public class Data: IMarshal {
            public ushort msgid;
            public http_auth auth;
            public ushort mallid;
            public uint buynum;
            public Data()
            {	msgid = 1661;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                mallid = 0;
                buynum = 0;
            }
            public Data(ushort mallid, uint buynum)
            {	msgid = 1661;
                // auth is fetched in both constructors, so every Data holds one before Marshal can
                // run.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.mallid = mallid;
                this.buynum = buynum;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                os.Marshal(auth); 
                // mallid is a ushort and buynum a uint, and Unmarshal must read them with the
                // matching widths in this order.
                os.Marshal(mallid);
                os.Marshal(buynum);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // Decodes into the auth instance the constructor obtained, so decoding also goes
                // through NetworkManager.
                auth.Unmarshal(os);
                mallid = os.Unmarshal_ushort();
                buynum = os.Unmarshal_uint();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append(mallid).Append(',');
                // mallid 12 and buynum 3, with auth printing as A, give "(1661,A,12,3,)".
                sb.Append(buynum).Append(',');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:quickbuy_c2s no handle ");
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
