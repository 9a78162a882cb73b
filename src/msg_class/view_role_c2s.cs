/*
 * Defines protocol 802, a request carrying a 64-bit role id. Data holds the message id, an auth
 * block from NetworkManager.GetHttpAuth and the role id, and it writes and reads them in that
 * fixed order. The outer component implements IProtocol. Marshal casts an object to Data and
 * returns its bytes, and Unmarshal builds a Data from bytes. Process hands a decoded object to the
 * registered listeners, or logs a line when none are registered.
 */
namespace msg_class
{
    using System;
    using UnityEngine;
    using System.Text;


    public class view_role_c2s : MonoBehaviour, IProtocol
    {
        /// <summary>
        /// Must equal the msgid set in both Data constructors, since that value goes on the wire as
        /// the first field.
        /// </summary>
        public static readonly ushort MSGID = 802;

        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public UInt64 view_roleid;

            public Data()
            {
                msgid = 802;
                // The auth is fetched at construction, so even a Data created only for decoding
                // calls NetworkManager; Unmarshal then refills this auth object in place.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);
                view_roleid = 0;
            }
            public Data(UInt64 view_roleid)
            {
                msgid = 802;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth((ushort)msgid);

                this.view_roleid = view_roleid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                // The order here must match Unmarshal: ushort id, then auth, then ulong role id.
                os.Marshal((ushort)msgid);
                os.Marshal((IMarshal)auth);
                os.Marshal((UInt64)view_roleid);

                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                view_roleid = os.Unmarshal_ulong();
                return os;
            }

            /// <summary>
            /// For example, Data(5) gives "(802,&lt;auth text&gt;,5,)", including the comma before
            /// the closing parenthesis.
            /// </summary>
            override public String ToString()
            {
                StringBuilder strBld = new StringBuilder();
                strBld.Append('(');
                strBld.Append(msgid).Append(',');
                strBld.Append(auth).Append(',');
                strBld.Append(view_roleid).Append(',');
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
            // Multiple listeners may be added, and each one is called on Process.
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
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:view_role_c2s no handle ");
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
            // Decoding starts at the first byte of the array, which must begin with the message
            // id.
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }

        private event ProtocolDelegate onReciveEvent;

    }
}
