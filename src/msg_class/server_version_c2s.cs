/*
 * Builds the request with id 105, consisting of the message id followed by an auth value fetched
 * from NetworkManager for that id, with no other fields. Marshal and Unmarshal treat the two
 * fields in the same order. The outer component converts between bytes and Data and forwards
 * decoded data to listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 请求版本号	
//</summary>
public class server_version_c2s: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 105;
	
	// c2s 实体对象定义
	public class Data : IMarshal {
			
		
		
		public ushort msgid;
		public http_auth auth;
		
		public Data() {
			msgid = MSGID;
			// Relies on msgid being assigned on the line above, because the lookup is keyed by it.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(auth).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:server_version_c2s no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((server_version_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	/// <summary>
	/// A new Data is built first, which also performs the auth lookup, and its auth object then
	/// receives the decoded fields.
	/// </summary>
	public object Unmarshal(byte[] stream) {
		server_version_c2s.Data data = new server_version_c2s.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
