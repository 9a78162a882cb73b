/*
 * Builds and reads message 523, which carries an http_auth value and a short id, and routes
 * decoded instances to registered listeners. Data holds the fields and fixes their wire order as
 * msgid, auth, id. The outer IProtocol methods only wrap that order in an OctetsStream or turn the
 * stream into a byte array.
 */
using System.Text;

namespace msg_class
{
    public class role_change_icon_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public short id;

            public Data()
            {
                this.msgid = role_change_icon_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.id = 0;
            }

            public Data(short id)
            {
                this.msgid = role_change_icon_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.id = id;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                // The id is written as a short, so any value from -32768 to 32767 round-trips, and
                // Unmarshal_short must read it back at this same position.
                os.Marshal(this.id);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the auth in place. It must come before the id, as in Marshal, or the id
                // would be read from the auth's bytes.
                this.auth.Unmarshal(os);
                this.id = os.Unmarshal_short();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(this.id).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 523;

        public static ushort GetMsgId()
        {
            return role_change_icon_c2s.MSGID;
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
					"!!!!!!!! error: s2c  msgname:role_change_icon_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            // Passing anything other than a role_change_icon_c2s.Data throws InvalidCastException
            // here. A null gets through the cast but fails with NullReferenceException on the
            // Marshal call.
            OctetsStream octetsStream = new OctetsStream();
            ((role_change_icon_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The parameterless Data constructor runs first, so the auth it fetches from
            // NetworkManager is the object that Data.Unmarshal then fills from the stream.
            role_change_icon_c2s.Data data = new role_change_icon_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
