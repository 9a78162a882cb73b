/*
 * Pairs a charge id with an amount and serialises both as ushorts, chargeid first, reading them
 * back in the same order.
 */
namespace msg_class
{
	public class charged : IMarshal
	{
		/*充值唯一id*/
		public ushort chargeid;
		/*充值数量*/
		public ushort num;
		public charged()
		{
			chargeid = 0;
			num = 0;
		}
		
		public charged(ushort chargeid,ushort num)
		{
			this.chargeid = chargeid;
			this.num = num;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(chargeid);
			os.Marshal(num);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			chargeid = os.Unmarshal_ushort();
			num = os.Unmarshal_ushort();
			return os;
		}
		
		/// <summary>
		/// For chargeid 5 and num 2 the result is "(5,2,)".
		/// </summary>
		override public string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(chargeid).Append(',');
			sb.Append(num).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
