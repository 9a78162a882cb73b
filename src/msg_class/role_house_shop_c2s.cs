/*
 * Packs and unpacks message 983, which is an http_auth value plus a uint zsid, and routes decoded
 * instances to registered listeners. Data fixes the order msgid, auth, zsid for both writing and
 * reading. The outer IProtocol methods only run that order through an OctetsStream and return or
 * accept raw bytes.
 */
using System.Text;

namespace msg_class
{
    public class role_house_shop_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public uint zsid;

            public Data()
            {
                this.msgid = role_house_shop_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.zsid = 0u;
            }

            public Data(uint zsid)
            {
                this.msgid = role_house_shop_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                // zsid is a uint, so any value from 0 to 4294967295 passes through unchanged.
                this.zsid = zsid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.zsid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                // zsid is read only after auth, matching Marshal. Reading it first would take it
                // from the auth's bytes.
                this.zsid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                // A zsid of 4 prints as "(983,<auth>,4,)", where <auth> is the auth's own ToString
                // text.
                stringBuilder.Append(this.zsid).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 983;

        public static ushort GetMsgId()
        {
            return role_house_shop_c2s.MSGID;
        }

        private event ProtocolDelegate onReciveEvent;

        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                // Every attached handler receives the same object, and one that throws stops the
                // handlers after it.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_house_shop_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_shop_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // Constructing the Data here fetches an auth from NetworkManager, and Data.Unmarshal
            // then fills that auth from the stream.
            role_house_shop_c2s.Data data = new role_house_shop_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
