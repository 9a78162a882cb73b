/*
 * Holds one gate entry (an IP string, a port, a player count and a type byte) and writes or reads
 * it on an OctetsStream; gate_regist_center_c2s uses it as the element of its gate list.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class gate_player : IMarshal
{
	public String gateip;
	public UInt16 gateport;
	public UInt32 player_num;
	public byte gatetype;

	public gate_player() {
		gateip = String.Empty;
		gateport = 0;
		player_num = 0;
		gatetype = 0;
	}

	public gate_player(String gateip,UInt16 gateport,UInt32 player_num,byte gatetype) {
		this.gateip = gateip;
		this.gateport = gateport;
		this.player_num = player_num;
		this.gatetype = gatetype;
	}

	/// <summary>
	/// The field order here is the wire format: string, UInt16, UInt32, byte. Unmarshal must read
	/// back in the same order and with the same widths.
	/// </summary>
	public OctetsStream Marshal(OctetsStream os) {
		os.Marshal(gateip);
		os.Marshal(gateport);
		os.Marshal(player_num);
		os.Marshal(gatetype);
		return os;
	}

	public OctetsStream Unmarshal(OctetsStream os) {
		gateip = os.Unmarshal_string();
		gateport = os.Unmarshal_ushort();
		player_num = os.Unmarshal_uint();
		gatetype = os.Unmarshal_byte();
		return os;
	}

	public override String ToString() {
		StringBuilder sb = new StringBuilder();
		sb.Append('(');
		sb.Append(gateip).Append(',');
		sb.Append(gateport).Append(',');
		sb.Append(player_num).Append(',');
		sb.Append(gatetype).Append(',');
		sb.Append(')');
		return sb.ToString();
	}
}
}// end msg_class
