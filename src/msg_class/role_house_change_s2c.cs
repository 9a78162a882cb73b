/*
 * Encodes and decodes message 986, which returns a typeid and a zsid as uints after the msgid, and
 * forwards decoded messages to listeners. This message has no http_auth, so Data needs no
 * NetworkManager and Unmarshal(byte[]) can decode from the bytes alone. The outer class's Marshal
 * and Unmarshal turn a Data into bytes and back through an OctetsStream.
 */
using System.Text;

namespace msg_class
{
    public class role_house_change_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public uint typeid;
            public uint zsid;

            public Data()
            {
                this.msgid = role_house_change_s2c.MSGID;
                this.typeid = 0u;
                this.zsid = 0u;
            }

            public Data(uint typeid, uint zsid)
            {
                this.msgid = role_house_change_s2c.MSGID;
                this.typeid = typeid;
                this.zsid = zsid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.typeid);
                // The fields follow in the same typeid, zsid order as message 985, and Unmarshal
                // below reads them back in that order.
                os.Marshal(this.zsid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.typeid = os.Unmarshal_uint();
                this.zsid = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.typeid).Append(',');
                // With typeid 7 and zsid 12, ToString gives "(986,7,12,)".
                stringBuilder.Append(this.zsid).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 986;

        public static ushort GetMsgId()
        {
            return role_house_change_s2c.MSGID;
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
                // Handlers get the object exactly as it was passed in and are called in the order
                // they were added.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_house_change_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_change_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // Both uints start at 0 and are then replaced by the values read from the stream.
            role_house_change_s2c.Data data = new role_house_change_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
