/*
 * Builds client message 564: an http_auth block followed by a 64-bit hero id. Each Data
 * constructor fetches the auth from the NetworkManager singleton with id 564. Marshal(object) then
 * writes msgid, auth and heroid in order into a byte array, and Unmarshal reverses that order.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_hero_bekilled_c2s : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 564;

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

        /// <summary>
        /// Delivers to the subscribed delegates, or logs the class name when none are registered.
        /// </summary>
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
            public Data()
            {
                msgid = 564;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                // A hero id of 0 is the default when the parameterless constructor is used.
                heroid = ((ulong)(0x0));
            }

            public Data(ulong heroid)
            {
                msgid = 564;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.heroid = heroid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                os.Marshal(auth);
                // heroid is written at full 64-bit width, with no narrowing.
                os.Marshal((ulong)heroid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // The auth must be read before heroid, matching Marshal's order.
                auth.Unmarshal(os);
                heroid = ((ulong)(os.Unmarshal_ulong()));
                return os;
            }

            /// <summary>
            /// Hero 42 prints as (564,A,42,), where A is the auth's own text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.auth).Append(",");
                sb.Append(this.heroid).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public http_auth auth;
            public ulong heroid;
        }
    }

}
