/*
 * Pairs a 64-bit hero id with a list of stone records. The list is written as a 16-bit count
 * followed by each stone's own encoding, and Unmarshal reads it back the same way.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class herostone : IMarshal { 
	public ulong heroid;
	public List<stone> stones;

	//constructor with no params
	public herostone() {
		heroid = 0;
		stones = new List<stone>();
 	}

	//constructor with all sub params
	public herostone(
		ulong heroid,
		List<stone> stones
		) {
		this.heroid = heroid;
		// The caller's list is kept as passed, not copied.
		this.stones = stones;
	 
	}
		
	//marshal
	public OctetsStream Marshal(OctetsStream os)
	{ 
		os.Marshal(heroid);
		// A ushort count only matches the items that follow while the list holds at most 65535
		// entries.
		os.Marshal((ushort)stones.Count);
		foreach (stone _vStones in stones)
			os.Marshal(_vStones);
		return os;
	}
	
	//unmarshal
	public OctetsStream Unmarshal(OctetsStream os) {
		
		heroid = os.Unmarshal_ulong();
		// Items are appended to stones, so a freshly constructed herostone ends up with exactly
		// the decoded count. A count of 0 leaves the list empty.
		for (int _sz_stones = os.Unmarshal_ushort(); _sz_stones > 0; _sz_stones--) {
			stone _vStones;  _vStones = new stone(); _vStones.Unmarshal(os); stones.Add(_vStones);
		}
		
		return os;
	}
	
	//towstring
	public override string ToString() {
		System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
		_sb.Append('(');
		_sb.Append(heroid).Append(',');
		_sb.Append('[');
		foreach (stone _vStones in stones) {
			_sb.Append(_vStones).Append(',');
        }
		_sb.Append(']');
		_sb.Append(')');
		return _sb.ToString();
	}
}
 
}
