/*
 * Builds client message 14: an http_auth block followed by a notice string and two uint times.
 * Every Data constructor calls GetHttpAuth on the NetworkManager singleton with the message id.
 * That includes the Data created by Unmarshal(byte[]), so decoding also reaches into that
 * singleton. The outer class sends decoded objects to listeners through Process and turns a Data
 * into bytes through Marshal.
 */
namespace msg_class
{
    using System.Text;
    using UnityEngine;

    public class insert_notice_c2s : MonoBehaviour, IProtocol
    {
        public static readonly ushort MSGID = 14;

        public static ushort GetMsgId()
        {
            return MSGID;
        }

        private event ProtocolDelegate onReciveEvent;
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void AddReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent += p;
        }
        /// <summary>
        /// only use by network manager
        /// </summary>
        /// <param name="p"></param>
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            this.onReciveEvent -= p;
        }

        /// <summary>
        /// When nothing has subscribed, this does not throw; it logs the class name.
        /// </summary>
        public void Process(object data)
        {
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:" + this.GetType().Name + " no handle ");
            }
        }

        public byte[] Marshal(object data)
        {

            OctetsStream buffer = new OctetsStream();
            ((Data)data).Marshal(buffer);
            return buffer.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        public class Data : IMarshal
        {
            public Data()
            {
                msgid = 14;
                // The auth is fetched once, here. Marshal writes this stored object, so a Data
                // built early and sent later carries the auth that was returned at construction.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                // The notice starts as an empty string, not null.
                notice = string.Empty;
                notice_time = ((uint)(0x0));
                end_time = ((uint)(0x0));
            }

            public Data(string notice, uint notice_time, uint end_time)
            {
                msgid = 14;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
                this.notice = notice;
                this.notice_time = notice_time;
                this.end_time = end_time;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal((ushort)msgid);
                // The auth sits between msgid and the payload, and Unmarshal reads it back at the
                // same position.
                os.Marshal(auth);
                os.Marshal((string)notice);
                os.Marshal((uint)notice_time);
                os.Marshal((uint)end_time);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = ((ushort)(os.Unmarshal_ushort()));
                // Decodes into the auth object obtained in the constructor; no new http_auth is
                // created here.
                auth.Unmarshal(os);
                notice = ((string)(os.Unmarshal_string()));
                notice_time = ((uint)(os.Unmarshal_uint()));
                end_time = ((uint)(os.Unmarshal_uint()));
                return os;
            }

            /// <summary>
            /// The notice "hi" with times 5 and 9 prints as (14,A,hi,5,9,), where A is the auth
            /// object's own ToString text.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("(");
                sb.Append(this.msgid).Append(",");
                sb.Append(this.auth).Append(",");
                sb.Append(this.notice).Append(",");
                sb.Append(this.notice_time).Append(",");
                sb.Append(this.end_time).Append(",");
                sb.Append(")");
                return sb.ToString();
            }

            public ushort msgid;
            public http_auth auth;
            public string notice;
            public uint notice_time;
            public uint end_time;
        }
    }

}
