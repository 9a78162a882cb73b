/*
 * Decodes the reply with id 6, which carries a list of notice_info entries after the message id.
 * The list is sent as a ushort count followed by each entry. Unmarshal rebuilds it by creating one
 * notice_info per count and letting each read its own fields. The outer component turns raw bytes
 * into a fresh Data and passes it to subscribed listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 请求服务器公告v	
//</summary>
public class server_notice_s2c: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 6;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public List<notice_info> notices;			// 公告列表
		
		public Data() {
			msgid = MSGID;
			notices = new List<notice_info>();
			
		}
		
		public Data(List<notice_info> _notices) {
			msgid = MSGID;
			notices = _notices;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal((ushort)notices.Count);
			foreach (notice_info v in notices)
			{
				os.Marshal(v);
			}
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			// The count read here bounds the loop; with 0 the list stays empty and nothing more is
			// read.
			int notices_size = os.Unmarshal_ushort();
			while (notices_size-- > 0)
			{
				notice_info v;
				v = new notice_info();
				v.Unmarshal(os);
				// Entries are appended, so decoding relies on a newly built Data whose list starts
				// empty.
				notices.Add(v);
			}
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append('[');
			foreach (notice_info v in notices)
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:server_notice_s2c no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((server_notice_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		server_notice_s2c.Data data = new server_notice_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
