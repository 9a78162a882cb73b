/*
 * Encodes a client-to-server message that pairs a ushort serverid with a gate_url string. Fields
 * go out as msgid, the auth block fetched from NetworkManager for this id, serverid, then
 * gate_url. Unmarshal reads them back in that order into a default Data. The component adds
 * byte-array conversion and a listener event that Process triggers.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class game_regist_charge_c2s:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort serverid;
            public string gate_url;

            public Data()
            {
                msgid = game_regist_charge_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                serverid = 0;
                // Starts as an empty string rather than null.
                gate_url = string.Empty;
            }
            public Data(ushort serverid,string gate_url)
            {
                msgid = game_regist_charge_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                this.serverid = serverid;
                this.gate_url = gate_url;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(serverid);
                // The string is the last field, after serverid.
                os.Marshal(gate_url);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                serverid = os.Unmarshal_ushort();
                // Read with Unmarshal_string, the counterpart of the string overload of Marshal
                // used above.
                gate_url = os.Unmarshal_string();
                return os;
            }

            /// <summary>
            /// Data(1, "u") prints as "(12," followed by the auth text and ",1,u,)", with the URL
            /// unquoted.
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(auth).Append(",");
                s.Append(serverid).Append(",");
                s.Append(gate_url).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        /// <summary>
        /// Both constructors pass this id to GetHttpAuth, so it also selects the auth block.
        /// </summary>
        public static readonly ushort MSGID = 12;
        public static ushort GetMsgId() { return game_regist_charge_c2s.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:game_regist_charge_c2s no handle ");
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
