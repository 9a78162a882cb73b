/*
 * Builds client message 562, whose whole payload is the http_auth block fetched from the
 * NetworkManager singleton. Data.Marshal writes msgid and then auth, and Unmarshal reads them in
 * that order. instance_leave_s2c, id 563, carries no payload after its id.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_leave_c2s : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 562;

        public static ushort GetMsgId()
        {
            return MSGID;
        }

        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:" + this.GetType().Name + " no handle ");
            }
        }

        public byte[] Marshal(object data)
        {

            OctetsStream buffer = new OctetsStream();
            ((Data)data).Marshal(buffer);
            return buffer.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        public class Data : IMarshal
        {
            /// <summary>
            /// There is only a parameterless constructor because nothing but the id and auth is
            /// sent.
            /// </summary>
            public Data()
            {
                msgid = 562;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // Apart from the id, the auth is the only content, so the encoded size depends on
                // what http_auth writes.
                os.Marshal(auth);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // Decodes into the auth that the constructor obtained.
                auth.Unmarshal(os);
                return os;
            }

            /// <summary>
            /// Prints as (562,A,), where A is the auth's text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.auth).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public http_auth auth;
        }
    }

}
