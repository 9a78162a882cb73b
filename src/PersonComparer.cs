/*
 * Holds one quest row and orders rows for List.Sort. When this entry's tag is not 1, a higher
 * state_ sorts first and ties go by ascending Quest_id, so states 2, 0, -2 keep that order; for
 * tag 1, only ascending Quest_id counts.
 */
using System;
using System.Collections.Generic;

public class PersonComparer : IComparable<PersonComparer>
{
	public List<int> parms = new List<int>();

	public int Quest_id;

	public sbyte state_;

	public int tag;

	public int taskmark;

	public string icon;

	public int name;

	public int condition;

	public bool special;

	public List<int> reward_items;

	public List<int> reward_item_num;

	public int CompareTo(PersonComparer other)
	{
		int result = -2;
		if (tag != 1)
		{
			if (state_.CompareTo(other.state_) < 0)
			{
				result = 1;
			}
			else if (state_ == other.state_)
			{
				if (Quest_id > other.Quest_id)
				{
					result = 1;
				}
				else if (Quest_id == other.Quest_id)
				{
					result = 0;
				}
				else
				{
					result = -1;
				}
			}
			else
			{
				result = -1;
			}
		}
		else if (Quest_id > other.Quest_id)
		{
			result = 1;
		}
		else if (Quest_id == other.Quest_id)
		{
			result = 0;
		}
		else
		{
			result = -1;
		}
		return result;
	}
}
