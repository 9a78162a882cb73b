/*
 * Represents one fund's entry as nested in list messages: a ushort fundid followed by a
 * ushort-counted list of ushort values. Marshal and Unmarshal use that same order, and the record
 * carries no message id of its own.
 */
using System.Collections.Generic;
using System.Text;
using System;
namespace msg_class
{
    public class fundstate:IMarshal
    {
        public ushort fundid;
        public List<ushort> statelist;

        public fundstate()
        {
            fundid = 0;
            this.statelist = new List<ushort>();
        }
        public fundstate(ushort fundid,List<ushort> statelist)
        {
            this.fundid = fundid;
            this.statelist = statelist;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.fundid);
            // Count is narrowed to ushort, so for a list longer than 65535 only the low 16 bits of
            // the count are written.
            os.Marshal((ushort)this.statelist.Count);
            foreach (ushort v in this.statelist) {
                os.Marshal(v);
            }
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.fundid = os.Unmarshal_ushort();
            int statelistCount = os.Unmarshal_ushort();
            while (statelistCount > 0) {
                ushort v = os.Unmarshal_ushort();
                // Appends to statelist, relying on the constructor's empty list when decoding into
                // a new instance.
                this.statelist.Add(v);
                statelistCount -= 1;
            }
            return os;
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("(");
            s.Append(this.fundid).Append(",");
            s.Append("[");
            foreach (ushort v in this.statelist) {
                s.Append(v).Append(",");
            }
            s.Append("]");
            s.Append(")");
            return s.ToString();
        }
    }
}
