/*
 * Holds one entry of a byte page id and a ushort added count. package_add_init_s2c uses it as the
 * element of its list. Marshal writes package_pageid then add_num, and Unmarshal reads them back
 * in that same order, so the two methods must change together.
 */
namespace msg_class {
    public class package_add: IMarshal
    {	public byte package_pageid;
        public ushort add_num;
        public package_add()
        {	package_pageid = 0;
            add_num = 0;
        }
        public package_add(byte package_pageid, ushort add_num)
        {	this.package_pageid = package_pageid;
            this.add_num = add_num;
        }
        public OctetsStream Marshal(OctetsStream os)
        {	os.Marshal(package_pageid);
            os.Marshal(add_num);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {	package_pageid = os.Unmarshal_byte();
            add_num = os.Unmarshal_ushort();
            return os;
        }
        public override string ToString()
        {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append('(');
            sb.Append(package_pageid).Append(',');
            sb.Append(add_num).Append(',');
            // With package_pageid 2 and add_num 5 the text is "(2,5,)", trailing comma included.
            sb.Append(')');
            return sb.ToString();
        }
    }
}
