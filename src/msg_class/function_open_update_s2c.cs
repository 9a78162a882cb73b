/*
 * Carries a single uint funid from server to client. Data writes msgid then funid, Unmarshal reads
 * them back in that order, and Process passes the decoded object to the subscribed handlers or
 * logs when there are none.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class function_open_update_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public uint funid;

            public Data()
            {
                msgid = function_open_update_s2c.MSGID;
                funid = 0;
            }
            /// <summary>
            /// Used when building a message to encode. Unmarshal starts from the parameterless
            /// form, whose funid is 0.
            /// </summary>
            public Data(uint funid)
            {
                msgid = function_open_update_s2c.MSGID;
                this.funid = funid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(funid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Read as uint to match the type Marshal writes. Changing either side alone
                // misaligns the stream.
                funid = os.Unmarshal_uint();
                return os;
            }

            /// <summary>
            /// Data(7) prints as "(912,7,)".
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(funid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 912;
        public static ushort GetMsgId() { return function_open_update_s2c.MSGID; }
        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// Listeners are combined into the private multicast event, so adding the same handler
        /// twice makes it run twice.
        /// </summary>
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
		/// <summary>
		/// Removing a handler that was never added leaves the event unchanged.
		/// </summary>
		public void RemoveReciveListener(ProtocolDelegate p){
				onReciveEvent -= p;
		}
        public void Process(object data)
        {
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:function_open_update_s2c no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
