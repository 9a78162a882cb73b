/*
 * Defines protocol 796, a request whose payload is only its message id and an http_auth object. A
 * caller builds a Data, which fetches its auth from NetworkManager.GetHttpAuth for id 796.
 * Marshal(object) casts the argument to Data and writes msgid then auth into a fresh OctetsStream
 * to produce bytes. Unmarshal(byte[]) reverses this into a new Data. Process hands a decoded
 * object to every listener added through AddReciveListener, and logs through NGUIDebug when none
 * is attached.
 */
using UnityEngine;

namespace msg_class {
    public class ow_ten_c2s: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 796;
        public class Data: IMarshal {
            public ushort msgid;
            public http_auth auth;
            public Data()
            {	msgid = 796;
                // The auth is requested for this message id at construction, so even the Data that
                // Unmarshal(byte[]) creates goes through NetworkManager first.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                os.Marshal(auth); 
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // Reads into the auth instance the constructor obtained rather than creating a new
                // one, so the field order here must match Marshal exactly.
                auth.Unmarshal(os);
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                // Every field is followed by a comma, so a Data whose auth prints as A renders as
                // "(796,A,)".
                sb.Append(auth).Append(',');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:ow_ten_c2s no handle ");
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
