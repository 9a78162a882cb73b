/*
 * Encodes and decodes a client-to-server request carrying a ushort pageid, and routes decoded
 * payloads to registered listeners. Data writes msgid, then an auth block obtained from
 * NetworkManager, then pageid, and Unmarshal reads them back in the same order. The component's
 * Marshal and Unmarshal convert between Data and byte arrays, and Process hands a decoded object
 * to subscribers.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fresh_shopitem_c2s:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public http_auth auth;
            public ushort pageid;

            public Data()
            {
                msgid = fresh_shopitem_c2s.MSGID;
                // Every construction asks NetworkManager.instance for an auth value keyed by this
                // message id, including the one Unmarshal performs before decoding, so that
                // singleton must exist first.
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                pageid = 0;
            }
            public Data(ushort pageid)
            {
                msgid = fresh_shopitem_c2s.MSGID;
                auth=NetworkManager.instance.GetHttpAuth(msgid);
                this.pageid = pageid;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(pageid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                // Reads into the auth object the constructor already set rather than creating a
                // new one.
                auth.Unmarshal(os);
                pageid = os.Unmarshal_ushort();
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(auth).Append(",");
                s.Append(pageid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        /// <summary>
        /// Both constructors read this id, and it is written as the first field of every encoded
        /// Data.
        /// </summary>
        public static readonly ushort MSGID = 722;
        public static ushort GetMsgId() { return fresh_shopitem_c2s.MSGID; }
        private event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
		public void RemoveReciveListener(ProtocolDelegate p){
				onReciveEvent -= p;
		}
        public void Process(object data)
        {
            // With no listener attached, the payload is dropped and only a log line is written.
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fresh_shopitem_c2s no handle ");
            }
        }

        public byte[] Marshal(object data)
        {
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // The parameterless constructor supplies defaults, and the decode then overwrites them
            // field by field.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
