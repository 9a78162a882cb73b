/*
 * Encodes and decodes message 516, which is a msgid followed by a count-prefixed list of battlepos
 * entries, and forwards decoded messages to any attached ProtocolDelegate handlers.
 * Unmarshal(byte[]) starts from a fresh Data with an empty list and lets Data.Unmarshal fill it
 * from an OctetsStream, while Marshal(object) runs the reverse path. Process then dispatches the
 * result, or logs through NGUIDebug when no handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
    public class role_battlepos_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public List<battlepos> pos;

            public Data()
            {
                this.msgid = role_battlepos_s2c.MSGID;
                this.pos = new List<battlepos>();
            }

            public Data(List<battlepos> pos)
            {
                this.msgid = role_battlepos_s2c.MSGID;
                this.pos = pos;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal((ushort)this.pos.Count);
                foreach (battlepos item in this.pos)
                {
                    os.Marshal(item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // The msgid is taken from the stream as it is and replaces the MSGID that the
                // constructor set.
                this.msgid = os.Unmarshal_ushort();
                for (int num = (int)os.Unmarshal_ushort(); num > 0; num--)
                {
                    battlepos battlepo = new battlepos();
                    battlepo.Unmarshal(os);
                    // Entries are appended, so calling Unmarshal twice on one Data would leave
                    // both sets in pos. The byte[] path avoids this by always decoding into a new
                    // Data.
                    this.pos.Add(battlepo);
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append('[');
                foreach (battlepos item in this.pos)
                {
                    // Each entry is followed by a comma, so two entries give "(516,[a,b,])" and an
                    // empty list gives "(516,[])", where a and b stand for the entries' own
                    // ToString text.
                    stringBuilder.Append(item).Append(',');
                }
                stringBuilder.Append(']');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 516;

        public static ushort GetMsgId()
        {
            return role_battlepos_s2c.MSGID;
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
                // Each attached handler is called in the order it was added, and an exception from
                // one stops the handlers after it.
                this.onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log(new object[]
				{
					"!!!!!!!! error: s2c  msgname:role_battlepos_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_battlepos_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_battlepos_s2c.Data data = new role_battlepos_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
