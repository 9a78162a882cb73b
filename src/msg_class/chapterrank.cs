/*
 * Holds a chapter id and its ranking score, and writes them to an OctetsStream as a ushort
 * followed by a uint, reading them back in that same order.
 */
namespace msg_class
{
	public class chapterrank : IMarshal
	{
		/*对应关卡ID*/
		public ushort chapterid;
		/*对应排名分数*/
		public uint score;
		public chapterrank()
		{
			chapterid = 0;
			score = 0;
		}
		
		public chapterrank(ushort chapterid,uint score)
		{
			this.chapterid = chapterid;
			this.score = score;
		}
		
		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(chapterid);
			os.Marshal(score);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os)
		{
			chapterid = os.Unmarshal_ushort();
			score = os.Unmarshal_uint();
			return os;
		}
		
		/// <summary>
		/// For chapterid 3 and score 100 this yields "(3,100,)", with each value followed by a
		/// comma.
		/// </summary>
		override public string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append('(');
			sb.Append(chapterid).Append(',');
			sb.Append(score).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}
}
