/*
 * Holds a day byte and a state byte and writes them to an OctetsStream day first, then state.
 * Unmarshal reads them back in the same order, so the two methods must stay in step.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class giftstate : IMarshal
	{
		public byte day;
		public byte state;
		public giftstate()
		{
			day = 0;
			state = 0;
		}
		public giftstate(byte day, byte state)
		{
			this.day = day;
			this.state = state;
		}
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(day);
			os.Marshal(state);
			return os;
		}
		public OctetsStream Unmarshal(OctetsStream os)
		{
			day = os.Unmarshal_byte();
			state = os.Unmarshal_byte();
			return os;
		}
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(day).Append(',');
			sb.Append(state).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
