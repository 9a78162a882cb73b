/*
 * Holds a pair of int values, protoid and num, that are serialized in that order by Marshal and
 * read back in the same order by Unmarshal.
 */
namespace msg_class {
    public class pray_itemlist: IMarshal
    {	public int protoid;
        public int num;
        public pray_itemlist()
        {	protoid = 0;
            num = 0;
        }
        public pray_itemlist(int protoid, int num)
        {	this.protoid = protoid;
            this.num = num;
        }
        public OctetsStream Marshal(OctetsStream os)
        {	os.Marshal(protoid);
            os.Marshal(num);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {	protoid = os.Unmarshal_int();
            // Both fields are ints, so each uses Unmarshal_int, matching the int overload of
            // Marshal that writes it.
            num = os.Unmarshal_int();
            return os;
        }
        public override string ToString()
        {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append('(');
            sb.Append(protoid).Append(',');
            sb.Append(num).Append(',');
            sb.Append(')');
            // protoid 7 and num 3 give "(7,3,)".
            return sb.ToString();
        }
    }
}
