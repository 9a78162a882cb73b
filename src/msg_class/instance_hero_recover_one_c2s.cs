/*
 * Builds client message 570: an http_auth block followed by two 64-bit values, heroid and seal.
 * Construction fetches the auth from the NetworkManager singleton with id 570. Marshal(object)
 * writes msgid, auth, heroid and seal in order, and Unmarshal reads them back in that same order.
 * instance_hero_recover_one_s2c uses id 569 and carries a single result byte.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_hero_recover_one_c2s : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 570;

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
        /// Passes data on to listeners, or logs the class name when none are registered.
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
                msgid = 570;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                heroid = ((ulong)(0x0));
                seal = ((ulong)(0x0));
            }

            public Data(ulong heroid, ulong seal)
            {
                msgid = 570;
                // The auth is fetched once per Data, and Marshal reuses that stored object on
                // every call.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.heroid = heroid;
                this.seal = seal;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // Example: Data(42, 7) writes 570, the auth, 42, then 7.
                os.Marshal((ushort)msgid);
                os.Marshal(auth);
                os.Marshal((ulong)heroid);
                os.Marshal((ulong)seal);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // Decodes into the constructor's auth object before the two ulong values, keeping
                // the order of Marshal.
                auth.Unmarshal(os);
                heroid = ((ulong)(os.Unmarshal_ulong()));
                seal = ((ulong)(os.Unmarshal_ulong()));
                return os;
            }

            /// <summary>
            /// Data(42, 7) prints as (570,A,42,7,), where A is the auth's text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.auth).Append(",");
                sb.Append(this.heroid).Append(",");
                sb.Append(this.seal).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public http_auth auth;
            public ulong heroid;
            public ulong seal;
        }
    }

}
