/*
 * Serializable pair of a one-byte hero id and a 32-bit dress id, written and read in that order
 * through OctetsStream. Its debug string has the form (1,200,).
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace msg_class
{ 
public class herodress : IMarshal { 
	/// <summary>
	/// A byte, so only values 0 to 255 fit, unlike the 64-bit hero ids used elsewhere in these
	/// messages.
	/// </summary>
	public byte heroid;
	public uint dressid;

	//constructor with no params
	public herodress() {
		heroid = 0;
		dressid = 0;
 	}

	//constructor with all sub params
	public herodress(
		byte heroid,
		uint dressid
		) {
		this.heroid = heroid;
		this.dressid = dressid;
	 
	}
		
	//marshal
	public OctetsStream Marshal(OctetsStream os)
	{ 
		os.Marshal(heroid);
		os.Marshal(dressid);
		return os;
	}
	
	//unmarshal
	public OctetsStream Unmarshal(OctetsStream os) {
		
		heroid = os.Unmarshal_byte();
		dressid = os.Unmarshal_uint();
		
		return os;
	}
	
	//towstring
	public override string ToString() {
		System.Text.StringBuilder _sb = new System.Text.StringBuilder ();
		_sb.Append('(');
		_sb.Append(heroid).Append(',');
		_sb.Append(dressid).Append(',');
		_sb.Append(')');
		return _sb.ToString();
	}
}
 
}
