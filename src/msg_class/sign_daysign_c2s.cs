/*
 * Builds the request with id 782, whose only content is the message id followed by an auth value
 * fetched from NetworkManager for that id. Marshal and Unmarshal handle those two fields in order.
 * The outer component converts between bytes and Data and forwards decoded data to listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 签到	
//</summary>
public class sign_daysign_c2s: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 782;
	
	// c2s 实体对象定义
	public class Data : IMarshal {
			
		
		
		public ushort msgid;
		public http_auth auth;
		
		public Data() {
			msgid = MSGID;
			// Uses the msgid set just above, so these two lines must keep their order.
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
	
	/// <summary>
	/// With no listener registered the event field is null, so the message is logged instead of
	/// delivered.
	/// </summary>
	public void Process(object data) {
		if (onReciveEvent != null) {
			onReciveEvent(data);
		} else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:sign_daysign_c2s no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((sign_daysign_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		sign_daysign_c2s.Data data = new sign_daysign_c2s.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
