/*
 * Holds the server-to-client answer for a function id: a uint funid after msgid. It converts this
 * answer between Data and bytes. Process delivers decoded replies to the code registered through
 * AddReciveListener. Without a listener, the reply is logged and discarded.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class function_use_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public uint funid;

            public Data()
            {
                msgid = function_use_s2c.MSGID;
                funid = 0;
            }
            public Data(uint funid)
            {
                msgid = function_use_s2c.MSGID;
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
                // Overwrites msgid from the stream rather than checking it against 914.
                msgid = os.Unmarshal_ushort();
                funid = os.Unmarshal_uint();
                return os;
            }

            /// <summary>
            /// Data(8) prints as "(914,8,)".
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


        public static readonly ushort MSGID = 914;
        public static ushort GetMsgId() { return function_use_s2c.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:function_use_s2c no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            // The returned bytes hold msgid followed by funid.
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // Only msgid and funid are read from the start of the array, so any bytes after funid
            // are ignored.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
