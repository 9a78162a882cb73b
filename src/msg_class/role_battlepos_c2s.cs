/*
 * Packs and unpacks message 515, which is a list of battlepos entries sent with an http_auth
 * value, and hands decoded messages to registered listeners. Marshal(object) and Unmarshal(byte[])
 * wrap the nested Data's own Marshal and Unmarshal around an OctetsStream, and Process passes a
 * decoded object to the onReciveEvent subscribers. Both directions depend on Data writing and
 * reading msgid, auth, the count and then each entry in one fixed order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace msg_class
{
    public class role_battlepos_c2s : UnityEngine.MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public List<battlepos> pos;

            public Data()
            {
                this.msgid = role_battlepos_c2s.MSGID;
                // The http_auth comes from the NetworkManager singleton for this message id, so
                // even an empty Data built for decoding needs that singleton to exist.
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                this.pos = new List<battlepos>();
            }

            public Data(List<battlepos> pos)
            {
                this.msgid = role_battlepos_c2s.MSGID;
                this.auth = Singleton<NetworkManager>.instance.GetHttpAuth(this.msgid);
                // The caller's list is stored by reference, not copied, so later edits to it
                // change what Marshal writes. It must not be null, since Marshal reads its Count.
                this.pos = pos;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(this.msgid);
                os.Marshal(this.auth);
                // The count is written as a ushort ahead of the entries, so the list must hold at
                // most 65535 items for the prefix to agree with what follows.
                os.Marshal((ushort)this.pos.Count);
                foreach (battlepos item in this.pos)
                {
                    os.Marshal(item);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                this.msgid = os.Unmarshal_ushort();
                // Fills the auth that the constructor obtained, in place, rather than making a new
                // one.
                this.auth.Unmarshal(os);
                // Reads the ushort count and then that many battlepos entries, appending each to
                // pos. A count of 0 leaves the list as it was.
                for (int num = (int)os.Unmarshal_ushort(); num > 0; num--)
                {
                    battlepos battlepo = new battlepos();
                    battlepo.Unmarshal(os);
                    this.pos.Add(battlepo);
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append('(');
                stringBuilder.Append(this.msgid).Append(',');
                stringBuilder.Append(this.auth).Append(',');
                stringBuilder.Append('[');
                foreach (battlepos item in this.pos)
                {
                    stringBuilder.Append(item).Append(',');
                }
                stringBuilder.Append(']');
                stringBuilder.Append(')');
                return stringBuilder.ToString();
            }
        }

        public static readonly ushort MSGID = 515;

        public static ushort GetMsgId()
        {
            return role_battlepos_c2s.MSGID;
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
					"!!!!!!!! error: s2c  msgname:role_battlepos_c2s no handle "
				});
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream octetsStream = new OctetsStream();
            ((role_battlepos_c2s.Data)data).Marshal(octetsStream);
            return octetsStream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            role_battlepos_c2s.Data data = new role_battlepos_c2s.Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
