/*
 * Carries server message 563, which holds nothing but its message id. Unmarshal(byte[]) reads that
 * id into a new Data and Process passes the object to the subscribed delegates. Its arrival is the
 * only information it carries.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_leave_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 563;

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
            // Runs the listeners when there are any, and logs the class name when there are none.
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
                msgid = 563;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // Only the ushort id is written, since this message has no payload.
                os.Marshal((ushort)msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // The id read is stored as it is and is not compared with MSGID.
                msgid = ((ushort)(os.Unmarshal_ushort()));
                return os;
            }

            /// <summary>
            /// Prints as (563,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
        }
    }

}
