/*
 * Holds one typeid and its list of zsid values. It writes them to an OctetsStream, or reads them
 * back, as a uint, then a ushort count, then one uint per entry. house_visit_s2c carries lists of
 * these records.
 */
using System;
using System.Collections.Generic;

namespace msg_class
{
	public class house : IMarshal
	{
		public uint typeid;
		public List <uint> zsidlist;
		public house()
		{
			typeid = 0;
			zsidlist = new List<uint>();

		}
		public house(uint typeid,List <uint> zsidlist)
		{
			this.typeid = typeid;
			this.zsidlist = zsidlist;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(typeid);
			// The count is written as 16 bits, so the list must hold at most 65535 entries for
			// Unmarshal to read the same number back.
			os.Marshal((ushort)zsidlist.Count);
			foreach(uint v in zsidlist)
			{
				os.Marshal(v);
			}

			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			// Unmarshal appends to zsidlist, so decode into a new house, whose list starts empty.
			typeid = os.Unmarshal_uint();
			int size_zsidlist = (int)os.Unmarshal_ushort();
			while(size_zsidlist-- > 0)
			{
				uint v;
				v = os.Unmarshal_uint();
				zsidlist.Add(v);
			}

			return os;
		}
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(typeid).Append(',');
			sb.Append('[');
			foreach(uint v in zsidlist)
			{
			sb.Append(v).Append(',');
			}
			sb.Append(']');
			sb.Append(')');
			return sb.ToString();
		}
	};
}// end of namespace msg_class
