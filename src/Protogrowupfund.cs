using System.Collections.Generic;

/// <summary>
/// One growupfund row: id, levellimit and three int reward lists.
/// </summary>
public class Protogrowupfund
{
		public int id;
		public int levellimit;
		public List<int> reward_item;
		public List<int> reward_num;
		public List<int> reward_level;
}
