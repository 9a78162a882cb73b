/*
 * Defines protocol 577, a request carrying a level id, a ushort cost key, an activity id and a
 * sign id after the http_auth that NetworkManager supplies for the id. Marshal(object) casts its
 * argument to Data and writes msgid, auth and the four values in declared order into a new
 * OctetsStream. Unmarshal(byte[]) builds a Data through the parameterless constructor, which also
 * fetches auth, and reads the fields back in the same order. Process forwards the decoded object
 * to listeners added through AddReciveListener, and logs through NGUIDebug when none is attached.
 */
using UnityEngine;

namespace msg_class {
    public class quick_challenge_c2s: MonoBehaviour, IProtocol {
        public static readonly ushort MSGID = 577;
        public class Data: IMarshal {
            public ushort msgid;
            public http_auth auth;
            public uint levelid;
            /// <summary>
            /// costkey is the only 16-bit value among the four, so it takes two bytes' worth of
            /// ushort encoding where the others use uint.
            /// </summary>
            public ushort costkey;
            public uint activityid;
            public uint signid;
            public Data()
            {	msgid = 577;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                levelid = 0;
                costkey = 0;
                activityid = 0;
                signid = 0;
            }
            public Data(uint levelid, ushort costkey, uint activityid, uint signid)
            {	msgid = 577;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.levelid = levelid;
                this.costkey = costkey;
                this.activityid = activityid;
                this.signid = signid;
            }
            public OctetsStream Marshal(OctetsStream os)
            {	os.Marshal(msgid);
                // auth goes right after msgid and before every game field, so a decoder must read
                // the auth block before levelid.
                os.Marshal(auth); 
                os.Marshal(levelid);
                os.Marshal(costkey);
                os.Marshal(activityid);
                os.Marshal(signid);
                return os;
            }
            public OctetsStream Unmarshal(OctetsStream os)
            {	msgid = os.Unmarshal_ushort();
                // auth is decoded in place on the instance from the constructor, and the four
                // values that follow are read with widths matching their types: uint, ushort,
                // uint, uint.
                auth.Unmarshal(os);
                levelid = os.Unmarshal_uint();
                costkey = os.Unmarshal_ushort();
                activityid = os.Unmarshal_uint();
                signid = os.Unmarshal_uint();
                return os;
            }
            public override string ToString()
            {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append('(');
                sb.Append(msgid).Append(',');
                sb.Append(auth).Append(',');
                sb.Append(levelid).Append(',');
                sb.Append(costkey).Append(',');
                sb.Append(activityid).Append(',');
                // levelid 1, costkey 2, activityid 0 and signid 0, with auth printing as A, give
                // "(577,A,1,2,0,0,)".
                sb.Append(signid).Append(',');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:quick_challenge_c2s no handle ");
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
