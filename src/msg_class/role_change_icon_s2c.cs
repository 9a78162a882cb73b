/*
 * Serializes and deserializes message 524, which holds an id and a result, both as shorts after
 * the msgid, and passes decoded messages to listeners through Process. This message has no
 * http_auth, so neither constructor touches NetworkManager and decoding needs no outside state.
 * Marshal(object) and Unmarshal(byte[]) convert between raw bytes and Data through an
 * OctetsStream.
 */
using System.Text;

namespace msg_class
{
    public class role_change_icon_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public short id;
            public short result;

            public Data()
            {
                this.msgid = role_change_icon_s2c.MSGID;
                this.id = 0;
                this.result = 0;
            }

            public Data(short id, short result)
            {
                this.msgid = role_change_icon_s2c.MSGID;
                this.id = id;
                this.result = result;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.id);
                // The result follows the id, and Unmarshal reads them back in the same order.
                // Swapping the order on either side would swap the two values without any error.
                os.Marshal(this.result);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.id = os.Unmarshal_short();
                this.result = os.Unmarshal_short();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.id).Append(',');
                stringBuilder.Append(this.result).Append(',');
                // The trailing comma after the last field is kept, so id 3 with result 0 prints as
                // "(524,3,0,)".
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 524;

        public static ushort GetMsgId()
        {
            return role_change_icon_s2c.MSGID;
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
            // When no handler is attached, the data is not delivered anywhere, and only the
            // NGUIDebug line below records that it arrived.
            if (this.onReciveEvent != null)
            {
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_change_icon_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_change_icon_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // Decoding starts from the zeroed defaults, but every field is then overwritten from
            // the stream.
            role_change_icon_s2c.Data data = new role_change_icon_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
