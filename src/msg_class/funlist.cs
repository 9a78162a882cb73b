/*
 * Wraps a single uint funid so that lists of function ids can be encoded one element at a time.
 * Marshal writes only that value and Unmarshal reads it back.
 */
using System.Text;
namespace msg_class
{
    public class funlist:IMarshal
    {
        public uint funid;

        public funlist()
        {
            funid = 0;
        }
        public funlist(uint funid)
        {
            this.funid = funid;
        }

        public OctetsStream Marshal(OctetsStream os)
        {
            os.Marshal(this.funid);
            return os;
        }

        public OctetsStream Unmarshal(OctetsStream os)
        {
            this.funid = os.Unmarshal_uint();
            return os;
        }

        /// <summary>
        /// funlist(5) prints as "(5,)".
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("(");
            s.Append(this.funid).Append(",");
            s.Append(")");
            return s.ToString();
        }
    }
}
