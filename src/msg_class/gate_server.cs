/*
 * Holds one server id with its list of kv attributes and writes or reads it on an OctetsStream;
 * game_serverlist_s2c uses it as the element of its gates list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class gate_server : IMarshal
{
	public UInt16 serverid;
	public List<kv> attrs;

	public gate_server() {
		serverid = 0;
		attrs = new List<kv>();
	}

	public gate_server(UInt16 serverid,List<kv> attrs) {
		this.serverid = serverid;
		this.attrs = attrs;
	}

	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(serverid);
		os.Marshal((UInt16)attrs.Count);
		foreach (var elem in attrs) {
			os.Marshal(elem);
		}
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) {
		serverid = os.Unmarshal_ushort();
		// Reads the attribute count, then that many kv entries, appending them to attrs; a count
		// of 0 reads nothing further.
		for(int i = os.Unmarshal_ushort();i>0;i--)
		{
			kv t = new kv();
			t.Unmarshal(os);
			attrs.Add(t);
		}
		return os;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append('(');
		sb.Append(serverid).Append(',');
		sb.Append('[');
		foreach(var elem in attrs) {
			sb.Append(elem).Append(',');
		}
		sb.Append(']');
		sb.Append(')');
		return sb.ToString();
	}
}
}// end msg_class
