/*
 * Holds an instance id and a score as two uint fields, and Marshal and Unmarshal write and read
 * them through an OctetsStream in that same order.
 */
using System.Text;
using UnityEngine;


namespace msg_class
{
	public class ins_ip_score : IMarshal
	{
		public ins_ip_score() 
		{
			instanceid=((uint)(0x0));
			score=((uint)(0x0));
		}

		public ins_ip_score(uint instanceid, uint score)
		{
			this.instanceid = instanceid;
			this.score = score;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal((uint)instanceid);
			os.Marshal((uint)score);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			instanceid = (uint)(os.Unmarshal_uint());
			score = (uint)(os.Unmarshal_uint());
			return os;
		}

		/// <summary>
		/// Instance 12 with score 300 prints as (12,300,), with a comma before the closing
		/// parenthesis.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.instanceid).Append(",");
			sb.Append(this.score).Append(",");
			sb.Append(")");
			return sb.ToString();
		}

		public uint instanceid;
		public uint score;
	}

}
