/*
 * Pairs a uint instance id with a byte count named times, and writes and reads them through an
 * OctetsStream in that order.
 */
using System.Text;
using UnityEngine;


namespace msg_class
{
	public class ins_ip_state : IMarshal
	{
		public ins_ip_state() 
		{
			instanceid=((uint)(0x0));
			times=((byte)(0x0));
		}

		public ins_ip_state(uint instanceid, byte times)
		{
			this.instanceid = instanceid;
			this.times = times;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal((uint)instanceid);
			// times goes out as a single byte, and its byte type already limits it to the range 0
			// to 255.
			os.Marshal((byte)times);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			instanceid = (uint)(os.Unmarshal_uint());
			times = (byte)(os.Unmarshal_byte());
			return os;
		}

		/// <summary>
		/// Instance 12 with times 3 prints as (12,3,).
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("(");
			sb.Append(this.instanceid).Append(",");
			sb.Append(this.times).Append(",");
			sb.Append(")");
			return sb.ToString();
		}

		public uint instanceid;
		public byte times;
	}

}
