/*
 * Groups an activity id with a list of giftstate records. The encoding is the uint actid, a 16-bit
 * count, and each giftstate's own encoding in list order. Unmarshal reverses that sequence, so
 * both methods must change together.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class holiday_info : IMarshal { 
	public uint actid;
	public List<giftstate> statelist;

	//constructor with no params
	public holiday_info() {
		actid = 0;
		// The default constructor starts with an empty list, which Unmarshal then appends to.
		statelist = new List<giftstate> ();
 	}

	//constructor with all sub params
	public holiday_info(
		uint actid,
		List<giftstate> statelist
		) {
		this.actid = actid;
		this.statelist = statelist;
	 
	}
		
	//marshal
	public OctetsStream Marshal(OctetsStream os)
	{ 
		os.Marshal(actid);
		// The ushort count matches the items that follow only while the list holds at most 65535
		// entries.
		os.Marshal((ushort)statelist.Count);
		foreach (giftstate _vStatelist in statelist)
			os.Marshal(_vStatelist);
		return os;
	}
	
	//unmarshal
	public OctetsStream Unmarshal(OctetsStream os) {
		
		actid = os.Unmarshal_uint();
		// Items are appended rather than replacing the list, so the decoded count is exact only
		// when starting from the default constructor. A count of 0 adds nothing.
		for (int _sz_statelist = os.Unmarshal_ushort(); _sz_statelist > 0; _sz_statelist--) {
			giftstate _vStatelist;  _vStatelist = new giftstate(); _vStatelist.Unmarshal(os); statelist.Add(_vStatelist);
		}
		
		return os;
	}
	
	//towstring
	public override string ToString() {
		System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
		_sb.Append('(');
		_sb.Append(actid).Append(',');
		_sb.Append('[');
		foreach (giftstate _vStatelist in statelist) {
			_sb.Append(_vStatelist).Append(',');
        }
		_sb.Append(']');
		_sb.Append(')');
		return _sb.ToString();
	}
}
 
}
