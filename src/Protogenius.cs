using System.Collections.Generic;

/// <summary>
/// One genius row: ids, four int lists, a float list coefficient_lvup, three strings and an icon
/// string list.
/// </summary>
public class Protogenius
{
		public int id;
		public int type;
		public List<int> condition;
		public List<int> capacity_lv;
		public List<int> intimacy_condition;
		public List<float> coefficient_lvup;
		public List<int> expend_gold;
		public string name;
		public string capacity_description;
		public string lvup_description;
		public List<string> icon;
}
