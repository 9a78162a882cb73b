/*
 * Carries server message 558, whose single payload value is a ushort tag written after the message
 * id. Unmarshal(byte[]) decodes the bytes into a new Data, and Process passes the object to the
 * subscribed delegates. With no subscriber it only logs the class name.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_day_update_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 558;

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
            public Data()
            {
                // The tag defaults to 0 when no value is given.
                msgid = 558;
                tag = ((ushort)(0x0));
            }

            public Data(ushort tag)
            {
                msgid = 558;
                this.tag = tag;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // Writes msgid and then tag, the order Unmarshal reads them.
                os.Marshal((ushort)msgid);
                os.Marshal((ushort)tag);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // The tag is read as an unsigned 16-bit value, so it lies between 0 and 65,535.
                tag = ((ushort)(os.Unmarshal_ushort()));
                return os;
            }

            /// <summary>
            /// Tag 4 prints as (558,4,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.tag).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public ushort tag;
        }
    }

}
