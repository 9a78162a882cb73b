/*
 * Describes a server-to-client reply holding two long values and a ushort pageid, converts it to
 * and from bytes, and passes decoded replies to listeners. Unmarshal builds a default Data and
 * fills it in wire order: msgid, refreshusetimes, malllistid, pageid. Process forwards the result
 * to the handlers added through AddReciveListener, or logs when none is registered.
 */
using msg_class;
using UnityEngine;
using System.Text;
namespace msg_class
{
    public class fresh_shopitem_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public long refreshusetimes;
            public long malllistid;
            public ushort pageid;

            public Data()
            {
                msgid = fresh_shopitem_s2c.MSGID;
                refreshusetimes = 0;
                malllistid = 0;
                pageid = 0;
            }
            public Data(long refreshusetimes,long malllistid,ushort pageid)
            {
                msgid = fresh_shopitem_s2c.MSGID;
                this.refreshusetimes = refreshusetimes;
                this.malllistid = malllistid;
                this.pageid = pageid;
            }

            /// <summary>
            /// The field order here defines the wire layout. Unmarshal must read the same types in
            /// the same sequence, or every later field is misread.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(refreshusetimes);
                os.Marshal(malllistid);
                os.Marshal(pageid);
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                // msgid is overwritten from the stream, not checked, so a payload carrying another
                // id keeps that id instead of 723.
                msgid = os.Unmarshal_ushort();
                refreshusetimes = os.Unmarshal_long();
                malllistid = os.Unmarshal_long();
                pageid = os.Unmarshal_ushort();
                return os;
            }

            /// <summary>
            /// Data(5, 1001, 2) yields "(723,5,1001,2,)". Each field, including the last, is
            /// followed by a comma.
            /// </summary>
            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(refreshusetimes).Append(",");
                s.Append(malllistid).Append(",");
                s.Append(pageid).Append(",");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 723;
        public static ushort GetMsgId() { return fresh_shopitem_s2c.MSGID; }
        private event ProtocolDelegate onReciveEvent;
        public void AddReciveListener(ProtocolDelegate p)
        {
            onReciveEvent += p;
        }
		public void RemoveReciveListener(ProtocolDelegate p){
				onReciveEvent -= p;
		}
        /// <summary>
        /// Handlers run in the order they were added, and each receives the same object.
        /// </summary>
        public void Process(object data)
        {
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fresh_shopitem_s2c no handle ");
            }
        }

        /// <summary>
        /// data must be a Data instance of this class. Any other type throws InvalidCastException
        /// at the cast.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream ostream = new OctetsStream();
            ((Data)data).Marshal(ostream);
            return ostream.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
