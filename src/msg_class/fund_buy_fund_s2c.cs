/*
 * Represents a server-to-client reply whose body holds only msgid, so receiving it is the whole
 * message. Marshal writes that one field and Unmarshal reads it back. Process delivers the decoded
 * Data to subscribed handlers.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fund_buy_fund_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;

            /// <summary>
            /// There are no payload fields, so this is the only constructor.
            /// </summary>
            public Data()
            {
                msgid = fund_buy_fund_s2c.MSGID;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                // A default Data renders as "(936,)".
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 936;
        public static ushort GetMsgId() { return fund_buy_fund_s2c.MSGID; }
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
            // Handlers receive the Data typed as object and cast it back to fund_buy_fund_s2c.Data
            // to use it.
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_buy_fund_s2c no handle ");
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
            // Only the first value in the array is consumed.
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
