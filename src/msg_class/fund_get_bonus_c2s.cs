/*
 * Encodes the client-to-server request that pairs a ushort fundid with a byte level. The wire
 * order is msgid, the auth block from NetworkManager, fundid, then level. Unmarshal follows that
 * order on a default Data whose auth the constructor already created. The component's Marshal and
 * Unmarshal convert between this Data and raw bytes, and Process passes decoded objects to the
 * listeners.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fund_get_bonus_c2s:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort fundid;
            public byte level;

            public Data()
            {
                msgid = fund_get_bonus_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                fundid = 0;
                level = 0;
            }
            /// <summary>
            /// level is a byte, so it holds 0 to 255. Larger int values need an explicit narrowing
            /// cast before they can be passed.
            /// </summary>
            public Data(ushort fundid,byte level)
            {
                msgid = fund_get_bonus_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                this.fundid = fundid;
                this.level = level;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(fundid);
                // level is the last field written, after fundid.
                os.Marshal(level);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                fundid = os.Unmarshal_ushort();
                // Read as one byte through Unmarshal_byte, to match the byte overload of Marshal.
                level = os.Unmarshal_byte();
                return os;
            }

            /// <summary>
            /// Data(3, 2) prints as "(933," followed by the auth text and ",3,2,)".
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(auth).Append(",");
                s.Append(fundid).Append(",");
                s.Append(level).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 933;
        public static ushort GetMsgId() { return fund_get_bonus_c2s.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_get_bonus_c2s no handle ");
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
