/*
 * Decodes the reply with id 666, which carries an int type, a long role id and a role name string
 * after the message id, with no auth field. Marshal and Unmarshal handle the four fields in the
 * same order. The outer component turns raw bytes into a fresh Data, serialises a Data back to
 * bytes, and passes decoded data to subscribed listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 添加黑名单成功返回	
//</summary>
public class set_black_name_s2c: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 666;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public int type;
		public long roleid;			// 对方roleid
		public string rolename;			// 对方rolename
		
		public Data() {
			msgid = MSGID;
			type = 0;
			roleid = 0;
			// Defaults to an empty string so that a default-built Data has no null field.
			rolename = string.Empty;
			
		}
		
		public Data(int _type , long _roleid , string _rolename) {
			msgid = MSGID;
			type = _type;
			roleid = _roleid;
			rolename = _rolename;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(type);
			os.Marshal(roleid);
			os.Marshal(rolename);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			type = os.Unmarshal_int();
			roleid = os.Unmarshal_long();
			rolename = os.Unmarshal_string();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(type).Append(',');
			ss.Append(roleid).Append(',');
			ss.Append(rolename).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:set_black_name_s2c no handle ");
		}
	}
	
		/// <summary>
		/// The argument is cast to this class's Data, so passing any other type throws
		/// InvalidCastException before anything is written.
		/// </summary>
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((set_black_name_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	/// <summary>
	/// Returns the decoded Data typed as object, so callers cast it back to
	/// set_black_name_s2c.Data.
	/// </summary>
	public object Unmarshal(byte[] stream) {
		set_black_name_s2c.Data data = new set_black_name_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
