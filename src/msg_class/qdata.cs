/*
 * Holds a quest id, a signed byte state and a list of int parameters. Marshal writes questid,
 * state, the list length as a ushort and then each int. Unmarshal reads questid and state, then
 * appends as many ints as the prefix states.
 */
using System;
using System.Collections.Generic;


namespace msg_class {
    public class qdata: IMarshal
    {	public int questid;
        public sbyte state;
        public List<int> parms;
        public qdata()
        {	questid = 0;
            state = 0;
            parms = new List<int>();
        }
        public qdata(int questid, sbyte state, List<int> parms)
        {	this.questid = questid;
            this.state = state;
            // The list is kept by reference, so later edits to the caller's list change what
            // Marshal writes.
            this.parms = parms;
        }
        public OctetsStream Marshal(OctetsStream os)
        {	os.Marshal(questid);
            os.Marshal(state);
            // A parms list of [5, 6] writes the prefix 2 followed by the ints 5 and 6.
            os.Marshal((ushort)parms.Count);
            foreach (var v in parms) {
                os.Marshal(v);
            }
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {	questid = os.Unmarshal_int();
            state = os.Unmarshal_sbyte();
            // Appends to parms, so it relies on the empty list from the parameterless constructor.
            for(int count = os.Unmarshal_ushort(); count > 0; count--) {
                int item = os.Unmarshal_int();
                parms.Add(item);
            }
            return os;
        }
        public override string ToString()
        {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append('(');
            sb.Append(questid).Append(',');
            sb.Append(state).Append(',');
            sb.Append('[');
            foreach (var v in parms) {
                sb.Append(v).Append(',');
            }
            sb.Append(']');
            sb.Append(')');
            return sb.ToString();
        }
    }
}
