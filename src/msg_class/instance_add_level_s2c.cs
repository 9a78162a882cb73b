/*
 * Carries server message 555, whose only payload is one instance_level record that follows the
 * message id. Unmarshal(byte[]) builds a Data whose constructor has already created an empty
 * instance_level. It then lets that record read its own fields from the same stream, and Process
 * passes the result to the subscribed listeners.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class instance_add_level_s2c : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 555;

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
                msgid = 555;
                // Created here so that Unmarshal can decode straight into it. Its lists start
                // empty, so the decoded stars and fragments hold only what the stream supplies.
                levelinfo = new instance_level();
            }

            /// <summary>
            /// Keeps the given record by reference, so edits made to it before Marshal change the
            /// bytes written.
            /// </summary>
            public Data(instance_level levelinfo)
            {
                msgid = 555;
                this.levelinfo = levelinfo;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // Hands off to instance_level's own layout, so any change to that class also
                // changes this message's wire format.
                os.Marshal(levelinfo);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // Appends into levelinfo's lists, so reusing one Data for a second Unmarshal
                // builds up duplicate entries.
                levelinfo.Unmarshal(os);
                return os;
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.levelinfo).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public instance_level levelinfo;
        }
    }

}
