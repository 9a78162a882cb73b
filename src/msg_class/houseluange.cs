/*
 * Holds one houseluange entry: vipgread, rolename, roleid, time and content. These are written to
 * and read from an OctetsStream in that order, as int, string, long, int and string.
 * house_luange_look_s2c sends lists of these entries.
 */
using System;

namespace msg_class
{
	public class houseluange : IMarshal
	{
		public int vipgread;
		public String rolename;
		public long roleid;
		public int time;
		public String content;
		public houseluange()
		{
			vipgread = 0;
			rolename = String.Empty;
			roleid = 0;
			time = 0;
			content = String.Empty;

		}
		public houseluange(int vipgread,String rolename,long roleid,int time,String content)
		{
			this.vipgread = vipgread;
			this.rolename = rolename;
			this.roleid = roleid;
			this.time = time;
			this.content = content;

		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(vipgread);
			os.Marshal(rolename);
			os.Marshal(roleid);
			os.Marshal(time);
			os.Marshal(content);

			return os;
		}
		/// <summary>
		/// Reading must use the same types and order as Marshal. Reading time before roleid, for
		/// instance, would misplace every later field.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			vipgread = os.Unmarshal_int();
			rolename = os.Unmarshal_string();
			roleid = os.Unmarshal_long();
			time = os.Unmarshal_int();
			content = os.Unmarshal_string();

			return os;
		}
		/// <summary>
		/// Produces text like (3,name,7,100,hi,), with a comma after each field.
		/// </summary>
		public override String ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(vipgread).Append(',');
			sb.Append(rolename).Append(',');
			sb.Append(roleid).Append(',');
			sb.Append(time).Append(',');
			sb.Append(content).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}; // end of class houseluange
}// end of namespace msg_class 
