/*
 * Carries server message 569, whose payload is one result byte following the message id.
 * Unmarshal(byte[]) turns raw bytes into a Data, and Process gives that object to the subscribed
 * delegates, or logs when there are none. Marshal(object) writes the same two values.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_hero_recover_one_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 569;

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
                // Note the id 569, which differs from the 570 used by
                // instance_hero_recover_one_c2s.
                msgid = 569;
                // The result defaults to 0 when no value is given.
                result = ((byte)(0x0));
            }

            public Data(byte result)
            {
                msgid = 569;
                this.result = result;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                os.Marshal((byte)result);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // The result is one byte, so any value is in the range 0 to 255.
                result = ((byte)(os.Unmarshal_byte()));
                return os;
            }

            /// <summary>
            /// Result 1 prints as (569,1,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.result).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public byte result;
        }
    }

}
