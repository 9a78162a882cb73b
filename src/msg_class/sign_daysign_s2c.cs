/*
 * Decodes the reply with id 783, which carries two single-byte fields after the message id. Data
 * writes id, signtimes and issign in that order and reads them back the same way. The outer
 * component builds a fresh Data from raw bytes and passes it to every subscribed listener.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 签到	
//</summary>
public class sign_daysign_s2c: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 783;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public byte signtimes;			// 连续签到次数
		public byte issign;			// 今天是否签过到1： 签过 0： 没签
		
		public Data() {
			msgid = MSGID;
			signtimes = 0;
			issign = 0;
			
		}
		
		public Data(byte _signtimes , byte _issign) {
			msgid = MSGID;
			signtimes = _signtimes;
			issign = _issign;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(signtimes);
			os.Marshal(issign);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Each field is one byte, so signtimes ranges from 0 to 255.
			signtimes = os.Unmarshal_byte();
			issign = os.Unmarshal_byte();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(signtimes).Append(',');
			ss.Append(issign).Append(',');
			ss.Append(')');
			return ss.ToString();
		}
	}

	private event ProtocolDelegate onReciveEvent;
	
	public static ushort GetMsgId() {
		return MSGID;
	}
	
	/// <summary>
	/// Subscribing the same delegate twice makes it run twice per message, as with any C# event.
	/// </summary>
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:sign_daysign_s2c no handle ");
		}
	}
	
		/// <summary>
		/// Creates a new OctetsStream on each call, so the returned bytes hold only this message.
		/// </summary>
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((sign_daysign_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		sign_daysign_s2c.Data data = new sign_daysign_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
