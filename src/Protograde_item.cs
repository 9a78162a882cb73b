using System.Collections.Generic;

/// <summary>
/// One grade_item row: int key, two int lists items and items_num, and attr_add.
/// </summary>
public class Protograde_item
{
		public int key;
		public List<int> items;
		public List<int> items_num;
		public int attr_add;
}
