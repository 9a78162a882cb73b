using System.Collections.Generic;

/// <summary>
/// One gift_intimate row: an int id and its value_limit list.
/// </summary>
public class Protogift_intimate
{
		public int id;
		public List<int> value_limit;
}
