/*
 * Encodes and decodes message 520, which is a msgid, a string name and a short result in that
 * order, with no http_auth. Data carries the fields and does the stream work. The outer class
 * turns a Data into bytes or bytes into a fresh Data. Process hands decoded objects to the
 * attached ProtocolDelegate handlers, or logs when there are none.
 */
using System.Text;

namespace msg_class
{
    public class role_change_name_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public string name;
            public short result;

            public Data()
            {
                this.msgid = role_change_name_s2c.MSGID;
                this.name = string.Empty;
                this.result = 0;
            }

            public Data(string name, short result)
            {
                this.msgid = role_change_name_s2c.MSGID;
                this.name = name;
                this.result = result;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.name);
                // The result is written after the variable-length name, so a reader has to consume
                // the whole string before it can reach the result.
                os.Marshal(this.result);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.name = os.Unmarshal_string();
                this.result = os.Unmarshal_short();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.name).Append(',');
                // A name "abc" with result 1 prints as "(520,abc,1,)", with the name shown without
                // quotes.
                stringBuilder.Append(this.result).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 520;

        public static ushort GetMsgId()
        {
            return role_change_name_s2c.MSGID;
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
                // Handlers receive the decoded Data as a plain object and are called in the order
                // they were added.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_change_name_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_change_name_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The default constructor sets the name to an empty string, and the decoded value then
            // replaces it.
            role_change_name_s2c.Data data = new role_change_name_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
