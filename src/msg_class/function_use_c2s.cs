/*
 * Builds the client-to-server request that names one uint funid. On the wire, msgid and an auth
 * block come first; the auth block is obtained from NetworkManager for this id. The component
 * serializes a Data to bytes through OctetsStream and can decode the same layout back, using the
 * auth object from the constructor as the target for the auth fields.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class function_use_c2s:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public uint funid;

            public Data()
            {
                msgid = function_use_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                funid = 0;
            }
            /// <summary>
            /// auth is fetched here, once for each Data, not when Marshal runs.
            /// </summary>
            public Data(uint funid)
            {
                msgid = function_use_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                this.funid = funid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                // Placed between msgid and funid, and Unmarshal expects auth in this same
                // position.
                os.Marshal(auth);
                os.Marshal(funid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                funid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                // Appends auth through its own ToString, so this part of the text depends on that
                // type.
                s.Append(auth).Append(",");
                s.Append(funid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 913;
        public static ushort GetMsgId() { return function_use_c2s.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:function_use_c2s no handle ");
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
            // Creating Data here also calls GetHttpAuth, so decoding needs NetworkManager.instance
            // to be set.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
