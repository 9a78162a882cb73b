/*
 * Carries message 981, which has no payload beyond the msgid and an http_auth value, and hands
 * decoded messages to listeners. Data writes and reads those two items in order. Marshal(object)
 * and Unmarshal(byte[]) wrap that in an OctetsStream, and Process forwards decoded objects, or
 * logs through NGUIDebug when nothing is attached.
 */
using System.Text;

namespace msg_class
{
    public class role_house_init_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;

            public Data()
            {
                this.msgid = role_house_init_c2s.MSGID;
                // There is only a parameterless constructor because the message has no other
                // fields. It still fetches the auth for this message id from NetworkManager.
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // The auth is filled in place on the object that the constructor created.
                this.auth.Unmarshal(os);
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                // The output has the form "(981,<auth>,)", where <auth> is the auth's own ToString
                // text.
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 981;

        public static ushort GetMsgId()
        {
            return role_house_init_c2s.MSGID;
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
					"!!!!!!!! error: s2c  msgname:role_house_init_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_init_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_house_init_c2s.Data data = new role_house_init_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
