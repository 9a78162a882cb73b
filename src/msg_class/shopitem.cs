/*
 * Holds one shop entry made of a byte slot, a uint item id and a ushort count. It writes and reads
 * them in that fixed order, with no length prefix or message id.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
public class shopitem:IMarshal {

	public byte slot;
	public uint itemid;
	public ushort itemnum;
	
	public shopitem() {
		slot = 0;
		itemid = 0;
		itemnum = 0;
	}

	public shopitem(byte _slot , uint _itemid , ushort _itemnum) {
		slot = _slot;
		itemid = _itemid;
		itemnum = _itemnum;
	}

	public OctetsStream Marshal(OctetsStream os) 
	{
		os.Marshal(slot);
		os.Marshal(itemid);
		os.Marshal(itemnum);
		return os;
	}

	/// <summary>
	/// Fields must be read in the same order that Marshal writes them.
	/// </summary>
	public OctetsStream Unmarshal(OctetsStream os) 
	{
		slot = os.Unmarshal_byte();
		itemid = os.Unmarshal_uint();
		itemnum = os.Unmarshal_ushort();
		return os;
	}

	public override string ToString() 
	{
		System.Text.StringBuilder ss = new System.Text.StringBuilder();
		ss.Append('(');
		ss.Append(slot).Append(',');
		ss.Append(itemid).Append(',');
		ss.Append(itemnum).Append(',');
		ss.Append(')');
		return ss.ToString();
	}
}

}
