/*
 * Defines protocol 1002, a request that sends a byte page id together with the http_auth that
 * NetworkManager supplies for that id. Marshal(object) casts its argument to Data and writes
 * msgid, auth and pageid, in that order, into a new OctetsStream. Unmarshal(byte[]) builds a Data
 * through the parameterless constructor and reads the same three fields back. Process passes
 * whatever it is given to the listeners registered with AddReciveListener, and logs through
 * NGUIDebug when the event has none.
 */
using UnityEngine;

namespace msg_class {
    public class package_add_c2s: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 1002;
        public class Data: IMarshal {
            public ushort msgid;
            public byte pageid;
            public http_auth auth;
            public Data()
            {	msgid = 1002;
                // Both constructors fetch auth the same way, so choosing the pageid overload
                // changes only the page id.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                pageid = 0;
            }
            public Data(byte pageid)
            {	msgid = 1002;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.pageid = pageid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                os.Marshal(auth); 
                // pageid follows the whole auth block on the wire, so a reader must consume auth
                // before it reaches the page id.
                os.Marshal(pageid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // auth is filled in place on the instance obtained in the constructor, so decoding
                // also needs the NetworkManager singleton to be available.
                auth.Unmarshal(os);
                pageid = os.Unmarshal_byte();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append(pageid).Append(',');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:package_add_c2s no handle ");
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
