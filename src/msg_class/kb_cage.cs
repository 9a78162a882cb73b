/*
 * kb_cage is a plain record of a cage id and a ushort hp. It writes and reads itself on an
 * OctetsStream in that order, implementing IMarshal like the other payload records.
 */
#pragma warning disable CS0612		// obsolete member used
using UnityEngine;

namespace msg_class
{
	public class kb_cage: IMarshal
	{
		public uint cageid;
		public ushort hp;
		public kb_cage() {
			cageid = 0;
			hp = 0;
		}
		public kb_cage(uint cageid, ushort hp) {
			this.cageid = cageid;
			this.hp = hp;
		}

		public OctetsStream Marshal(OctetsStream os){
			os.Marshal(cageid);
			os.Marshal(hp);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os){
			cageid = os.Unmarshal_uint();
			hp = os.Unmarshal_ushort();
			return os;
		}
		public override string ToString( ){
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(cageid).Append(',');
			sb.Append(hp).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
