/*
 * Packs and unpacks message 985, which sends an http_auth value with two uint fields, typeid and
 * zsid, and hands decoded messages to listeners. Data's Marshal writes msgid, auth, typeid and
 * zsid in that order, and its Unmarshal reads the same sequence back. The outer class wraps those
 * calls in an OctetsStream for the byte-array IProtocol methods, and Process forwards the result
 * to onReciveEvent.
 */
using System.Text;

namespace msg_class
{
    public class role_house_change_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public uint typeid;
            public uint zsid;

            public Data()
            {
                this.msgid = role_house_change_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.typeid = 0u;
                this.zsid = 0u;
            }

            public Data(uint typeid, uint zsid)
            {
                this.msgid = role_house_change_c2s.MSGID;
                // The auth is looked up at construction, not inside Marshal, so a Data that is
                // kept and sent later still carries the auth value obtained here.
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.typeid = typeid;
                this.zsid = zsid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.typeid);
                // typeid comes before zsid. Both are uints, so swapping the order on one side
                // would swap the values without any error.
                os.Marshal(this.zsid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.auth.Unmarshal(os);
                this.typeid = os.Unmarshal_uint();
                // Whatever msgid the stream starts with is kept as it is, and it is not compared
                // with MSGID.
                this.zsid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(this.typeid).Append(',');
                stringBuilder.Append(this.zsid).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 985;

        public static ushort GetMsgId()
        {
            return role_house_change_c2s.MSGID;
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
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_house_change_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_change_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // Building the Data here calls GetHttpAuth, so decoding this message also needs the
            // NetworkManager singleton.
            role_house_change_c2s.Data data = new role_house_change_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
