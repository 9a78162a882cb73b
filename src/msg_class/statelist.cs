/*
 * Holds one activity state entry made of a uint id, a byte state and an int duration. It writes
 * and reads them in that order, with no count or message id.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
public class statelist:IMarshal {

	public uint activityid;			// 活动ID
	public byte state;			// 活动状态
	public int lasttime;			// 持续时间
	
	public statelist() {
		activityid = 0;
		state = 0;
		lasttime = 0;
	}

	public statelist(uint _activityid , byte _state , int _lasttime) {
		activityid = _activityid;
		state = _state;
		lasttime = _lasttime;
	}

	public OctetsStream Marshal(OctetsStream os) 
	{
		os.Marshal(activityid);
		os.Marshal(state);
		os.Marshal(lasttime);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) 
	{
		activityid = os.Unmarshal_uint();
		state = os.Unmarshal_byte();
		// lasttime is signed, so it is read with Unmarshal_int to match the int written by
		// Marshal.
		lasttime = os.Unmarshal_int();
		return os;
	}

	public override string ToString() 
	{
		System.Text.StringBuilder ss = new System.Text.StringBuilder();
		ss.Append('(');
		ss.Append(activityid).Append(',');
		ss.Append(state).Append(',');
		ss.Append(lasttime).Append(',');
		ss.Append(')');
		return ss.ToString();
	}
}

}
