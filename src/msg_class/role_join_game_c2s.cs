/*
 * Carries message 502, which holds only the msgid and an http_auth value, and hands decoded
 * messages to listeners. Data writes and reads those two items in order through an OctetsStream.
 * The outer IProtocol methods turn a Data into bytes and bytes into a new Data, and Process
 * forwards decoded objects to onReciveEvent.
 */
using System.Text;

namespace msg_class
{
    public class role_join_game_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;

            public Data()
            {
                this.msgid = role_join_game_c2s.MSGID;
                // The auth is the only content besides the msgid. It is fetched from
                // NetworkManager for this message id, so creating a Data needs that singleton.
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
                // The auth is filled in place after the msgid, matching Marshal's order.
                this.auth.Unmarshal(os);
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 502;

        public static ushort GetMsgId()
        {
            return role_join_game_c2s.MSGID;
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
                // Handlers receive the object as given and are called in the order they were
                // added.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_join_game_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_join_game_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_join_game_c2s.Data data = new role_join_game_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            // The returned object is a role_join_game_c2s.Data, typed as object to fit the
            // IProtocol interface.
            return data;
        }
    }
}
