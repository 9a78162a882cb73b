/*
 * Carries message 521, which is an http_auth value plus a ushort named guide, between Data objects
 * and byte arrays, and dispatches decoded instances to listeners. Data fixes the wire order as
 * msgid, auth, guide, and its Unmarshal reads them back in the same order. The outer IProtocol
 * methods only create the OctetsStream around that.
 */
using System.Text;

namespace msg_class
{
    public class role_guide_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort guide;

            public Data()
            {
                this.msgid = role_guide_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.guide = 0;
            }

            public Data(ushort guide)
            {
                this.msgid = role_guide_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                // guide is a ushort, so its values range from 0 to 65535, and it is written and
                // read with the ushort overloads.
                this.guide = guide;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                os.Marshal(this.guide);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // The auth is filled in place and must be read before guide to keep the stream
                // aligned with Marshal's order.
                this.auth.Unmarshal(os);
                this.guide = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append(this.guide).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 521;

        public static ushort GetMsgId()
        {
            return role_guide_c2s.MSGID;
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
            // The null check is needed because invoking an event that has no subscribers would
            // throw NullReferenceException.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_guide_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            // A fresh OctetsStream for each call keeps each message's bytes separate from the
            // previous one.
            OctetsStream octetsStream = new OctetsStream();
            ((role_guide_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_guide_c2s.Data data = new role_guide_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
