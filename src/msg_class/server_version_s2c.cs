/*
 * Decodes the reply with id 106, which carries the message id followed by a single string. Data
 * writes and reads those two fields in that order. The outer component turns raw bytes into a new
 * Data, turns a Data into bytes, and hands decoded data to subscribed listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 请求服务端版本返回	
//</summary>
public class server_version_s2c: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 106;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public string sversion;			// 服务端版本信息
		
		public Data() {
			msgid = MSGID;
			// Starts as an empty string rather than null, so an unfilled Data holds a non-null
			// string.
			sversion = string.Empty;
			
		}
		
		public Data(string _sversion) {
			msgid = MSGID;
			sversion = _sversion;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(sversion);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			sversion = os.Unmarshal_string();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(sversion).Append(',');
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
	/// Process does not check the type of data; listeners receive whatever object the caller
	/// passes.
	/// </summary>
	public void Process(object data) {
		if (onReciveEvent != null) {
			onReciveEvent(data);
		} else {
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:server_version_s2c no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((server_version_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		server_version_s2c.Data data = new server_version_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
