/*
 * Encodes and decodes message 984, which is a uint zsid followed by a uint hlevel after the msgid,
 * and passes decoded messages to listeners. With no http_auth, Data uses nothing outside this
 * class, and Unmarshal(byte[]) decodes bytes into a fresh Data. Marshal(object) does the reverse,
 * and Process forwards the result, or logs when no handler is attached.
 */
using System.Text;

namespace msg_class
{
    public class role_house_shop_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public uint zsid;
            public uint hlevel;

            public Data()
            {
                this.msgid = role_house_shop_s2c.MSGID;
                this.zsid = 0u;
                this.hlevel = 0u;
            }

            public Data(uint zsid, uint hlevel)
            {
                this.msgid = role_house_shop_s2c.MSGID;
                this.zsid = zsid;
                this.hlevel = hlevel;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.zsid);
                // zsid is written before hlevel. Both are uints, so Unmarshal must keep this order
                // or the values swap without any error.
                os.Marshal(this.hlevel);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.zsid = os.Unmarshal_uint();
                this.hlevel = os.Unmarshal_uint();
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.zsid).Append(',');
                // A zsid of 4 and an hlevel of 2 print as "(984,4,2,)".
                stringBuilder.Append(this.hlevel).Append(',');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 984;

        public static ushort GetMsgId()
        {
            return role_house_shop_s2c.MSGID;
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
                // The null check matters because raising an event that has no subscribers throws
                // NullReferenceException.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_house_shop_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            // A cast to any other type throws InvalidCastException, so callers must pass a
            // role_house_shop_s2c.Data.
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_shop_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_house_shop_s2c.Data data = new role_house_shop_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
