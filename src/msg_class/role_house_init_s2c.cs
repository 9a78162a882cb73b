/*
 * Encodes and decodes message 982, which carries a uint hlevel and two lists of house entries,
 * nowlist and ownedlist, and passes decoded messages to listeners. Data writes msgid and hlevel,
 * then each list as a ushort count followed by its entries, with nowlist first. Unmarshal reads
 * the same sequence, so the two lists are told apart only by their position. The outer class wraps
 * Data in an OctetsStream for the byte-array IProtocol methods, and Process forwards the results
 * to onReciveEvent.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
    public class role_house_init_s2c : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public uint hlevel;
            public List<house> nowlist;
            public List<house> ownedlist;

            public Data()
            {
                this.msgid = role_house_init_s2c.MSGID;
                this.hlevel = 0u;
                this.nowlist = new List<house>();
                this.ownedlist = new List<house>();
            }

            public Data(uint hlevel, List<house> nowlist, List<house> ownedlist)
            {
                this.msgid = role_house_init_s2c.MSGID;
                this.hlevel = hlevel;
                this.nowlist = nowlist;
                // Both lists are kept by reference and must not be null, since Marshal reads their
                // Count.
                this.ownedlist = ownedlist;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.hlevel);
                // Each count is a ushort, so each list must hold at most 65535 houses for the
                // prefix to match the entries that follow.
                os.Marshal((ushort)this.nowlist.Count);
                foreach (house item in this.nowlist)
                {
                    os.Marshal(item);
                }
                // The second count is written only after every nowlist entry. For 1 current and 2
                // owned houses, the stream is msgid, hlevel, 1, house, 2, house, house.
                os.Marshal((ushort)this.ownedlist.Count);
                foreach (house item in this.ownedlist)
                {
                    os.Marshal(item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                this.hlevel = os.Unmarshal_uint();
                // A count of 0 skips the loop and leaves nowlist empty. Entries are appended to
                // whatever the list already holds.
                for (int count = os.Unmarshal_ushort(); count > 0; count--)
                {
                    house house = new house();
                    house.Unmarshal(os);
                    this.nowlist.Add(house);
                }
                // This second count can only be read once all the nowlist houses have been
                // consumed, because each house.Unmarshal moves forward through the stream.
                for (int count = os.Unmarshal_ushort(); count > 0; count--)
                {
                    house house = new house();
                    house.Unmarshal(os);
                    this.ownedlist.Add(house);
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.hlevel).Append(',');
                stringBuilder.Append('[');
                foreach (house item in this.nowlist)
                {
                    stringBuilder.Append(item).Append(',');
                }
                stringBuilder.Append(']');
                stringBuilder.Append('[');
                foreach (house item in this.ownedlist)
                {
                    stringBuilder.Append(item).Append(',');
                }
                // The two bracket groups are not separated by a comma, so hlevel 5 with one
                // current and two owned houses gives "(982,5,[a,][b,c,])".
                stringBuilder.Append(']');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 982;

        public static ushort GetMsgId()
        {
            return role_house_init_s2c.MSGID;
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
					"!!!!!!!! error: s2c  msgname:role_house_init_s2c no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_house_init_s2c.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_house_init_s2c.Data data = new role_house_init_s2c.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
