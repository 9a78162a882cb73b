/*
 * Encodes and decodes the request with message id 8, which carries an http_auth value, a list of
 * UInt16 server ids and a list of gate_player entries. Data writes msgid and auth, then each list
 * as a UInt16 count followed by its elements, and Unmarshal reads them back in that order. The
 * outer IProtocol component turns a Data into bytes and bytes into a new Data, and passes received
 * objects to registered listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class gate_regist_center_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 8;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public List<UInt16> serverids;
		public List<gate_player> gate;

		public Data() {
			msgid = 8;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			serverids = new List<UInt16>();
			gate = new List<gate_player>();
		}

		public Data(List<UInt16> serverids,List<gate_player> gate) {
			msgid = 8;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.serverids = serverids;
			this.gate = gate;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			// Each list has its own length prefix, so the decoder can tell where serverids ends
			// and gate begins. Counts above 65535 would be cut by the UInt16 cast.
			os.Marshal((UInt16)serverids.Count);
			foreach (var elem in serverids) {
				os.Marshal(elem);
			}
			os.Marshal((UInt16)gate.Count);
			foreach (var elem in gate) {
				os.Marshal(elem);
			}
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				UInt16 t = os.Unmarshal_ushort();
				serverids.Add(t);
			}
			// Each gate_player reads its own fields from the same stream, which leaves the next
			// read at the following entry.
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				gate_player t = new gate_player();
				t.Unmarshal(os);
				gate.Add(t);
			}
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append('[');
			foreach(var elem in serverids) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
			sb.Append('[');
			foreach(var elem in gate) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:gate_regist_center_c2s"+" no handle ");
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
        // The parameterless constructor runs first, so decoding also asks NetworkManager for an
        // auth value and starts from empty lists; Unmarshal then overwrites the fields and fills
        // the lists.
        Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
        return data;
    }
	////////////////分割线//////////////////

}
}
