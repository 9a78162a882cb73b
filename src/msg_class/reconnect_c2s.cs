/*
 * Defines protocol 111, a request whose payload is its message id and the http_auth that
 * NetworkManager supplies for that id. Marshal(object) casts its argument to Data and writes msgid
 * then auth into a new OctetsStream. Unmarshal(byte[]) builds a Data through the parameterless
 * constructor, which fetches auth, and reads both fields back. Process forwards the decoded object
 * to listeners added with AddReciveListener, and logs through NGUIDebug when none is attached.
 */
using UnityEngine;

namespace msg_class {
    public class reconnect_c2s: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 111;
        public class Data: IMarshal {
            public ushort msgid;
            public http_auth auth;
            public Data()
            {	msgid = 111;
                // This is the only constructor, so every Data, including ones made only for
                // decoding, goes through NetworkManager.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                os.Marshal(auth); 
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // auth is filled in place on the constructor's instance, after the ushort id.
                auth.Unmarshal(os);
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(auth).Append(',');
                // With auth printing as A the text is "(111,A,)".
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:reconnect_c2s no handle ");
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
