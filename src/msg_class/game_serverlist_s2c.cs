/*
 * Encodes and decodes the reply with message id 4: a list of gate_server entries, two lists of
 * account strings and a one-byte ip_state. It carries no http_auth, so building a Data needs no
 * NetworkManager. Each list is written as a UInt16 count followed by its elements, and Unmarshal
 * reads the three lists and then the byte in exactly that order. The outer IProtocol component
 * converts between Data and bytes and forwards decoded replies to listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class game_serverlist_s2c : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 4;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public List<gate_server> gates;
		public List<string> whiteaccounts;
		public List<string> blackaccounts;
		public byte ip_state;

		public Data() {
			msgid = 4;
			gates = new List<gate_server>();
			whiteaccounts = new List<string>();
			blackaccounts = new List<string>();
			ip_state = 0;
		}

		/// <summary>
		/// Stores references to the given lists, so later changes the caller makes to them show up
		/// in the message.
		/// </summary>
		public Data(List<gate_server> gates,List<string> whiteaccounts,List<string> blackaccounts,byte ip_state) {
			msgid = 4;
			this.gates = gates;
			this.whiteaccounts = whiteaccounts;
			this.blackaccounts = blackaccounts;
			this.ip_state = ip_state;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal((UInt16)gates.Count);
			foreach (var elem in gates) {
				os.Marshal(elem);
			}
			os.Marshal((UInt16)whiteaccounts.Count);
			foreach (var elem in whiteaccounts) {
				os.Marshal(elem);
			}
			os.Marshal((UInt16)blackaccounts.Count);
			foreach (var elem in blackaccounts) {
				os.Marshal(elem);
			}
			os.Marshal(ip_state);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			// Each loop reads its own UInt16 count and counts down to zero, appending to the list
			// the constructor created; a count of 0 leaves that list empty. The three loops and
			// the final byte must stay in the order Marshal writes them.
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				gate_server t = new gate_server();
				t.Unmarshal(os);
				gates.Add(t);
			}
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				String t = os.Unmarshal_string();
				whiteaccounts.Add(t);
			}
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				String t = os.Unmarshal_string();
				blackaccounts.Add(t);
			}
			ip_state = os.Unmarshal_byte();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append('[');
			foreach(var elem in gates) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
			sb.Append('[');
			foreach(var elem in whiteaccounts) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
			sb.Append('[');
			foreach(var elem in blackaccounts) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
			// For two gates, no white accounts, one black account and ip_state 1, the output is
			// (4,[g1,g2,][][b1,]1,), where g1, g2 and b1 are the element texts.
			sb.Append(ip_state).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}

	////////////////分割线//////////////////
    private event ProtocolDelegate onReciveEvent;
    public void AddReciveListener(ProtocolDelegate p)
    {
        this.onReciveEvent += p;
    }

    public void RemoveReciveListener(ProtocolDelegate p)
    {
        this.onReciveEvent -= p;
    }

    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
		else
		{
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:game_serverlist_s2c"+" no handle ");
		}
    }

    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
    }

    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
        return data;
    }
	////////////////分割线//////////////////

}
}
