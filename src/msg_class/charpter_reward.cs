/*
 * Identifies a reward by chapter id and a one-byte type, written to the stream as a ushort then a
 * byte and read back in that order.
 */
namespace msg_class
{
	public class charpter_reward : IMarshal
	{
		/*关卡ID*/
		public ushort charpter;
		/*奖励类型(1:普通，2:精英)*/
		public byte type;
		public charpter_reward()
		{
			charpter = 0;
			type = 0;
		}
		
		public charpter_reward(ushort charpter,byte type)
		{
			this.charpter = charpter;
			this.type = type;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(charpter);
			os.Marshal(type);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			charpter = os.Unmarshal_ushort();
			type = os.Unmarshal_byte();
			return os;
		}
		
		/// <summary>
		/// For charpter 12 and type 2 this gives "(12,2,)".
		/// </summary>
		override public string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(charpter).Append(',');
			sb.Append(type).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
