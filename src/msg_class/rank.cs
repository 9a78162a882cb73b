/*
 * Holds one ranking row: position, role id, icon, name and several uint values for rank value,
 * level, vip, instance and title. Marshal writes the nine fields in declared order, including a
 * string for name, and Unmarshal reads them back with matching widths in the same order. The two
 * must change together, or every field after a mismatch will be read from the wrong bytes.
 */
namespace msg_class {
    public class rank: IMarshal
    {	public ushort rankno;
        public ulong roleid;
        public byte icon;
        public string name;
        public uint rankvalue;
        public uint rolelevel;
        public uint rolevip;
        public uint instanceid;
        public uint title;
        public rank()
        {	rankno = 0;
            roleid = 0;
            icon = 0;
            // name starts as string.Empty rather than null, so a default row can be marshalled and
            // printed directly.
            name = string.Empty;
            rankvalue = 0;
            rolelevel = 0;
            rolevip = 0;
            instanceid = 0;
            title = 0;
        }
        public rank(ushort rankno, ulong roleid, byte icon, string name, uint rankvalue, uint rolelevel, uint rolevip, uint instanceid, uint title)
        {	this.rankno = rankno;
            this.roleid = roleid;
            this.icon = icon;
            this.name = name;
            this.rankvalue = rankvalue;
            this.rolelevel = rolelevel;
            this.rolevip = rolevip;
            this.instanceid = instanceid;
            this.title = title;
        }
        public OctetsStream Marshal(OctetsStream os)
        {	os.Marshal(rankno);
            os.Marshal(roleid);
            os.Marshal(icon);
            // name is the only variable-length field, so the uint fields after it sit at offsets
            // that depend on the encoded name.
            os.Marshal(name);
            os.Marshal(rankvalue);
            os.Marshal(rolelevel);
            os.Marshal(rolevip);
            os.Marshal(instanceid);
            os.Marshal(title);
            return os;
        }
        public OctetsStream Unmarshal(OctetsStream os)
        {	rankno = os.Unmarshal_ushort();
            // roleid is a ulong, the widest field, so it must be read with Unmarshal_ulong to keep
            // the following fields aligned.
            roleid = os.Unmarshal_ulong();
            icon = os.Unmarshal_byte();
            name = os.Unmarshal_string();
            rankvalue = os.Unmarshal_uint();
            rolelevel = os.Unmarshal_uint();
            rolevip = os.Unmarshal_uint();
            instanceid = os.Unmarshal_uint();
            title = os.Unmarshal_uint();
            return os;
        }
        public override string ToString()
        {	System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append('(');
            sb.Append(rankno).Append(',');
            sb.Append(roleid).Append(',');
            sb.Append(icon).Append(',');
            sb.Append(name).Append(',');
            sb.Append(rankvalue).Append(',');
            sb.Append(rolelevel).Append(',');
            sb.Append(rolevip).Append(',');
            sb.Append(instanceid).Append(',');
            sb.Append(title).Append(',');
            // rankno 1, roleid 9, icon 0, name "x" and zeros elsewhere give
            // "(1,9,0,x,0,0,0,0,0,)".
            sb.Append(')');
            return sb.ToString();
        }
    }
}
