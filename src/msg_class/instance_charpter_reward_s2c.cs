/*
 * Carries server message 560: a ushort reward id and a byte level type written after the message
 * id. Unmarshal(byte[]) decodes the bytes into a fresh Data, and Process hands it to the
 * subscribed delegates or logs when there are none. Marshal(object) writes the same three values
 * in the same order.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_charpter_reward_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 560;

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
            /// Unlike the 559 request, this reply has no auth field and makes no NetworkManager
            /// call, so building one needs no network state.
            /// </summary>
            public Data()
            {
                msgid = 560;
                rewardid = ((ushort)(0x0));
                leveltype = ((byte)(0x0));
            }

            public Data(ushort rewardid, byte leveltype)
            {
                msgid = 560;
                this.rewardid = rewardid;
                this.leveltype = leveltype;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // The order is msgid, rewardid, leveltype, and Unmarshal must read in exactly this
                // order; swapping two lines here without swapping them there misreads every value
                // that follows.
                os.Marshal((ushort)rewardid);
                os.Marshal((byte)leveltype);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // Whatever id the stream holds is stored here; it is not compared with MSGID.
                msgid = ((ushort)(os.Unmarshal_ushort()));
                rewardid = ((ushort)(os.Unmarshal_ushort()));
                leveltype = ((byte)(os.Unmarshal_byte()));
                return os;
            }

            /// <summary>
            /// Data(7, 1) prints as (560,7,1,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.rewardid).Append(",");
                sb.Append(this.leveltype).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public ushort rewardid;
            public byte leveltype;
        }
    }

}
