/*
 * Handles message 519, which is a string name sent with an http_auth value. Data writes msgid,
 * auth and name into an OctetsStream and reads them back in the same order. The outer class
 * exposes that pair as the IProtocol Marshal and Unmarshal over byte arrays and dispatches decoded
 * objects to its onReciveEvent subscribers.
 */
using System.Text;

namespace msg_class
{
    public class role_change_name_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public string name;

            public Data()
            {
                this.msgid = role_change_name_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                // The default is an empty string rather than null, so ToString and Marshal have a
                // value to work with before Unmarshal runs.
                this.name = string.Empty;
            }

            public Data(string name)
            {
                this.msgid = role_change_name_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.name = name;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                // The name is written by OctetsStream's string overload, and Unmarshal_string must
                // read it at the same position, after auth.
                os.Marshal(this.name);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the auth from the constructor in place. This has to come before the name
                // so the stream position lines up with Marshal's order.
                this.auth.Unmarshal(os);
                this.name = os.Unmarshal_string();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(this.name).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 519;

        public static ushort GetMsgId()
        {
            return role_change_name_c2s.MSGID;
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
            // Process only forwards the object it is given, so handlers must cast it to
            // role_change_name_c2s.Data to reach its fields.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_change_name_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_change_name_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_change_name_c2s.Data data = new role_change_name_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
