/*
 * Builds the request with id 702, which carries an auth value fetched from NetworkManager for that
 * id and a one-byte type. Data writes id, auth and praytype in that order, and Unmarshal reads
 * them back in the same order. The outer component converts between bytes and Data and forwards
 * decoded data to listeners.
 */
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 单次抽奖请求	
//</summary>
public class single_pray_c2s: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 702;
	
	// c2s 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public http_auth auth;
		public byte praytype;			// 抽奖类型
		
		public Data() {
			msgid = MSGID;
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			praytype = 0;
			
		}
		
		public Data(byte _praytype) {
			msgid = MSGID;
			// msgid must be set before this lookup, because the auth value is requested for this
			// message id.
			auth = NetworkManager.instance.GetHttpAuth(msgid);
			praytype = _praytype;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(praytype);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// Reads into the auth object made by the constructor, so the praytype byte is read
			// only after that object has consumed its part of the stream.
			auth.Unmarshal(os);
			praytype = os.Unmarshal_byte();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(auth).Append(',');
			ss.Append(praytype).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:single_pray_c2s no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((single_pray_c2s.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		single_pray_c2s.Data data = new single_pray_c2s.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
