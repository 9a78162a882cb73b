/*
 * Holds a short id, a list of ints and two shorts, and writes them in that order, with the list
 * sent as a ushort count followed by each int. Unmarshal reads the same sequence and appends each
 * int to slotids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

namespace msg_class {
public class stone:IMarshal {

	public short stoneid;
	public List<int> slotids;			// 水晶中monkeyid
	public short line_status;
	public short line_reward;			// 达成连线次数
	
	public stone() {
		stoneid = 0;
		slotids = new List<int>();
		line_status = 0;
		line_reward = 0;
	}

	public stone(short _stoneid , List<int> _slotids , short _line_status , short _line_reward) {
		stoneid = _stoneid;
		slotids = _slotids;
		line_status = _line_status;
		line_reward = _line_reward;
	}

	public OctetsStream Marshal(OctetsStream os) 
	{
		os.Marshal(stoneid);
		// The count is written as a ushort, matching Unmarshal_ushort on the reading side; a list
		// [4, 9] writes 2, 4, 9.
		os.Marshal((ushort)slotids.Count);
		foreach (int v in slotids)
		{
			os.Marshal(v);
		}
		os.Marshal(line_status);
		os.Marshal(line_reward);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) 
	{
		stoneid = os.Unmarshal_short();
		int slotids_size = os.Unmarshal_ushort();
		while (slotids_size-- > 0)
		{
			int v;
			v = os.Unmarshal_int();
			// Appends to the existing list, so decoding into a stone that already has entries
			// keeps them.
			slotids.Add(v);
		}
		line_status = os.Unmarshal_short();
		line_reward = os.Unmarshal_short();
		return os;
	}

	public override string ToString() 
	{
		System.Text.StringBuilder ss = new System.Text.StringBuilder();
		ss.Append('(');
		ss.Append(stoneid).Append(',');
		ss.Append('[');
		foreach (int v in slotids)
		{
			ss.Append(v).Append(',');
		}
		ss.Append(']');
		ss.Append(line_status).Append(',');
		ss.Append(line_reward).Append(',');
		ss.Append(')');
		return ss.ToString();
	}
}

}
