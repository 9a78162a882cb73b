/*
 * Builds the request with id 7, which a client sends with its current server id and a list of
 * player entries. Both are preceded by an auth value fetched from NetworkManager for this id. Data
 * writes id, auth, server id, then a ushort count and each gate_player, and Unmarshal reads them
 * back in the same order. The outer component converts between bytes and Data, and Process
 * forwards decoded data to listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 最后玩过的服	
//</summary>
public class server_gate_info_c2s: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 7;
	
	// c2s 实体对象定义
	public class Data : IMarshal {
			
		
		
		public ushort msgid;
		public http_auth auth;
		public ushort serverid;			// 当前服务器Id
		public List<gate_player> gateinfo;			// 登陆比较多的角色信息
		
		public Data() {
			msgid = MSGID;
			// msgid must be set before this call, because the auth value is requested for this
			// message id; both constructors keep that order.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			serverid = 0;
			gateinfo = new List<gate_player>();
			
		}
		
		public Data(ushort _serverid , List<gate_player> _gateinfo) {
			msgid = MSGID;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			serverid = _serverid;
			gateinfo = _gateinfo;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(serverid);
			os.Marshal((ushort)gateinfo.Count);
			foreach (gate_player v in gateinfo)
			{
				os.Marshal(v);
			}
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Reads into the auth object the constructor already obtained rather than creating a
			// new one, so Unmarshal relies on the constructor having run first.
			auth.Unmarshal(os);
			serverid = os.Unmarshal_ushort();
			int gateinfo_size = os.Unmarshal_ushort();
			while (gateinfo_size-- > 0)
			{
				gate_player v;
				v = new gate_player();
				v.Unmarshal(os);
				gateinfo.Add(v);
			}
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(auth).Append(',');
			ss.Append(serverid).Append(',');
			ss.Append('[');
			foreach (gate_player v in gateinfo)
			{
				ss.Append(v).Append(',');
			}
			ss.Append(']');
			ss.Append(')');
			return ss.ToString();
		}
	}

	private event ProtocolDelegate onReciveEvent;
	
	public static ushort GetMsgId() {
		return MSGID;
	}
	
	public void AddReciveListener(ProtocolDelegate p) {
		onReciveEvent += p;
	}
	
	public void RemoveReciveListener(ProtocolDelegate p) {
		onReciveEvent -= p;
	}
	
	public void Process(object data) {
		if (onReciveEvent != null) {
			onReciveEvent(data);
		} else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:server_gate_info_c2s no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((server_gate_info_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		server_gate_info_c2s.Data data = new server_gate_info_c2s.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
