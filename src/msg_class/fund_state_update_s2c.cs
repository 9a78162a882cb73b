/*
 * Sends one fund's updated state list from server to client: msgid, the ushort fundid, a ushort
 * count, then that many ushort values. The layout after msgid matches a single fundstate record,
 * but here it is encoded inline. Unmarshal fills the empty statelist from the parameterless
 * constructor, and Process hands the decoded Data to subscribed handlers.
 */
using msg_class;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;
namespace msg_class
{
    public class fund_state_update_s2c:MonoBehaviour, IProtocol
    {
        public class Data : IMarshal
        {
            public ushort msgid;
            public ushort fundid;
            public List<ushort> statelist;

            public Data()
            {
                msgid = fund_state_update_s2c.MSGID;
                fundid = 0;
                this.statelist = new List<ushort>();
            }
            /// <summary>
            /// statelist must not be null, because Marshal and ToString read its Count and iterate
            /// over it.
            /// </summary>
            public Data(ushort fundid,List<ushort> statelist)
            {
                msgid = fund_state_update_s2c.MSGID;
                this.fundid = fundid;
                this.statelist = statelist;
            }

            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(fundid);
                // Example: fundid 3 with states [10, 20] writes 3, a count of 2, 10, and 20 after
                // msgid.
                os.Marshal((ushort)this.statelist.Count);
                foreach (ushort v in this.statelist) {
                    os.Marshal(v);
                }
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
                msgid = os.Unmarshal_ushort();
                fundid = os.Unmarshal_ushort();
                // A count of 0 leaves statelist empty and ends the read.
                int statelistCount = os.Unmarshal_ushort();
                while (statelistCount > 0) {
                    ushort v = os.Unmarshal_ushort();
                    // Appends to any values already present, so reusing one Data across decodes
                    // accumulates entries.
                    this.statelist.Add(v);
                    statelistCount -= 1;
                }
                return os;
            }

            public override string ToString()
            {
                StringBuilder s = new StringBuilder();
                s.Append("(");
                s.Append(msgid).Append(",");
                s.Append(fundid).Append(",");
                s.Append("[");
                // Data(3, [10, 20]) prints as "(932,3,[10,20,])".
                foreach (ushort v in this.statelist) {
                    s.Append(v).Append(",");
                }
                s.Append("]");
                s.Append(")");
                return s.ToString();
            }
        }


        public static readonly ushort MSGID = 932;
        public static ushort GetMsgId() { return fund_state_update_s2c.MSGID; }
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
            if (onReciveEvent != null) {
                onReciveEvent(data);
            } else {
                NGUIDebug.Log("!!!!!!!! error: s2c  msgname:fund_state_update_s2c no handle ");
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
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
