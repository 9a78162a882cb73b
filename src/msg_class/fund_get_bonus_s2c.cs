/*
 * Holds the server-to-client reply for a bonus claim, which carries the ushort fundid after msgid.
 * Data converts to and from an OctetsStream in that order. The component turns it into or out of a
 * byte array, and Process passes each decoded reply to the subscribed handlers.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fund_get_bonus_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort fundid;

            public Data()
            {
                msgid = fund_get_bonus_s2c.MSGID;
                fundid = 0;
            }
            public Data(ushort fundid)
            {
                msgid = fund_get_bonus_s2c.MSGID;
                this.fundid = fundid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(fundid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // msgid is taken from the stream as-is, then fundid follows.
                msgid = os.Unmarshal_ushort();
                fundid = os.Unmarshal_ushort();
                return os;
            }

            /// <summary>
            /// Data(4) prints as "(934,4,)".
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(fundid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 934;
        public static ushort GetMsgId() { return fund_get_bonus_s2c.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_get_bonus_s2c no handle ");
            }
        }

        /// <summary>
        /// The argument must be a Data of this class. A Data from another message type fails the
        /// cast even if its fields are the same.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The default fundid of 0 remains only if decoding stops before reaching that field.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
