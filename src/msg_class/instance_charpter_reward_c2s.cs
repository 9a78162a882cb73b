/*
 * Builds client message 559, which carries a reward id, a level type and an http_auth block
 * fetched from the NetworkManager singleton at construction. Data.Marshal writes msgid, auth,
 * rewardid and leveltype in that order, the outer Marshal(object) turns that into a byte array,
 * and Unmarshal reads the same order back. The reply in instance_charpter_reward_s2c carries the
 * same two fields under id 560, without auth.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_charpter_reward_c2s : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 559;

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
        /// Hands the object to the subscribed delegates, and logs the class name when there are
        /// none.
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
                msgid = 559;
                // Both constructors pass this message's id to GetHttpAuth, so the auth is
                // requested for id 559.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                rewardid = ((ushort)(0x0));
                leveltype = ((byte)(0x0));
            }

            /// <summary>
            /// The parameter types already bound the values: rewardid is a ushort (0 to 65,535) and
            /// leveltype a byte (0 to 255).
            /// </summary>
            public Data(ushort rewardid, byte leveltype)
            {
                msgid = 559;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.rewardid = rewardid;
                this.leveltype = leveltype;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // Example: Data(7, 1) writes 559, then the auth, then 7, then 1.
                os.Marshal((ushort)msgid);
                os.Marshal(auth);
                os.Marshal((ushort)rewardid);
                os.Marshal((byte)leveltype);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // Decodes into the auth obtained in the constructor, so that object must already
                // be present when Unmarshal runs.
                auth.Unmarshal(os);
                rewardid = ((ushort)(os.Unmarshal_ushort()));
                leveltype = ((byte)(os.Unmarshal_byte()));
                return os;
            }

            /// <summary>
            /// Data(7, 1) prints as (559,A,7,1,), where A is the auth's own text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.auth).Append(",");
                sb.Append(this.rewardid).Append(",");
                sb.Append(this.leveltype).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public http_auth auth;
            public ushort rewardid;
            public byte leveltype;
        }
    }

}
