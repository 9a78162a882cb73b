/*
 * Defines protocol 1041, a request carrying an int slot. Data holds the message id, an auth block
 * from NetworkManager.GetHttpAuth and the slot, and it writes and reads them in that order. The
 * outer component implements IProtocol. Marshal and Unmarshal convert between Data and bytes, and
 * Process hands a decoded object to the registered listeners or logs a line when none are
 * registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Text;


    public class xnitem_revert_c2s : MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the msgid set in both Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 1041;

        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public int slot;

            public Data()
            {
                msgid = 1041;
                // The auth is fetched for this id at construction, even when the Data is only a
                // decode target.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);
                slot = 0;
            }
            public Data(int slot)
            {
                msgid = 1041;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);

                this.slot = slot;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // The order here must match Unmarshal: ushort id, auth, then a 32-bit slot.
                os.Marshal((ushort)msgid);
                os.Marshal((IMarshal)auth);
                os.Marshal((int)slot);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Fills the constructor-made auth object in place.
                auth.Unmarshal(os);
                slot = os.Unmarshal_int();
                return os;
            }

            /// <summary>
            /// For example, Data(4) gives "(1041,&lt;auth text&gt;,4,)".
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append(auth).Append(',');
                strBld.Append(slot).Append(',');
                strBld.Append(')');
                return strBld.ToString();
            }
        }
        public static ushort GetMsgId()
        {
            return MSGID;
        }

        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
        public void RemoveReciveListener(ProtocolDelegate p)
        {
            onReciveEvent -= p;
        }
        public void Process(System.Object data)
        {
            if (onReciveEvent != null)
            {
                onReciveEvent(data);
            }
            else
            {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:xnitem_revert_c2s no handle ");
            }
        }
        public byte[] Marshal(System.Object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public System.Object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        private event ProtocolDelegate onReciveEvent;

    }
}
