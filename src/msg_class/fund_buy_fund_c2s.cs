/*
 * Encodes the client-to-server request that names a fund by a ushort fundid. Data places msgid
 * first, then the auth block NetworkManager supplies for this message id, then fundid, and
 * Unmarshal reads the same three in that order. The component wraps these steps with byte-array
 * conversion and a listener event that Process fires.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fund_buy_fund_c2s:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort fundid;

            public Data()
            {
                msgid = fund_buy_fund_c2s.MSGID;
                // Every Data, even a default one, calls into NetworkManager.instance here.
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                fundid = 0;
            }
            /// <summary>
            /// fundid is a ushort, so its value ranges from 0 to 65535.
            /// </summary>
            public Data(ushort fundid)
            {
                msgid = fund_buy_fund_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                this.fundid = fundid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(fundid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Fills the existing auth in place. The stream must contain auth's fields before
                // fundid.
                auth.Unmarshal(os);
                fundid = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                // Data(6) prints as "(935," followed by the auth text and ",6,)".
                s.Append(auth).Append(",");
                s.Append(fundid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 935;
        public static ushort GetMsgId() { return fund_buy_fund_c2s.MSGID; }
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_buy_fund_c2s no handle ");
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
