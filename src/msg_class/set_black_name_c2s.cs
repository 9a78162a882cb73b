/*
 * Builds the request with id 665, sent with an auth value from NetworkManager, an int type and a
 * long role id. Data writes id, auth, type and role id in that order, and Unmarshal reads them
 * back the same way, so the two methods must change together. The outer component converts between
 * bytes and Data and forwards decoded data to listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 添加黑名单	
//</summary>
public class set_black_name_c2s: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 665;
	
	// c2s 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public http_auth auth;
		public int type;
		public long roleid;			// 对方roleid
		
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			type = 0;
			roleid = 0;
			
		}
		
		public Data(int _type , long _roleid) {
			msgid = MSGID;
			// msgid is assigned first because the auth lookup is keyed by it; the default
			// constructor keeps the same order.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			type = _type;
			roleid = _roleid;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			// type and roleid are written at their own widths, an int and then a long, and are
			// read back with Unmarshal_int and Unmarshal_long.
			os.Marshal(type);
			os.Marshal(roleid);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			type = os.Unmarshal_int();
			roleid = os.Unmarshal_long();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(auth).Append(',');
			ss.Append(type).Append(',');
			ss.Append(roleid).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:set_black_name_c2s no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((set_black_name_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		set_black_name_c2s.Data data = new set_black_name_c2s.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
