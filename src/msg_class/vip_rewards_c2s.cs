/*
 * Defines protocol 745, a request carrying one byte vip level. Data holds the message id, an auth
 * block from NetworkManager.GetHttpAuth and the level, and it writes them in that order and reads
 * them back in the same order. The outer component implements IProtocol. Marshal and Unmarshal
 * convert between Data and bytes, and Process hands a decoded object to the registered listeners
 * or logs a line when none are registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Text;


    public class vip_rewards_c2s : MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the msgid set in the Data constructors.
        /// </summary>
        public static readonly ushort MSGID = 745;

        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public byte viplevel;

            public Data()
            {
                msgid = 745;
                // The auth is requested for this message id at construction, including Data
                // objects that are only used for decoding.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);
                viplevel = 0;
            }
            public Data(byte viplevel)
            {
                msgid = 745;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);

                this.viplevel = viplevel;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // The order must stay id, auth, then the single level byte, to match Unmarshal.
                os.Marshal((ushort)msgid);
                os.Marshal((IMarshal)auth);
                os.Marshal((byte)viplevel);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // The auth object made by the constructor is filled in place, not replaced.
                auth.Unmarshal(os);
                viplevel = os.Unmarshal_byte();
                return os;
            }

            /// <summary>
            /// For example, Data(3) gives "(745,&lt;auth text&gt;,3,)".
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append(auth).Append(',');
                strBld.Append(viplevel).Append(',');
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:vip_rewards_c2s no handle ");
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
