/*
 * Defines the reply message with id 705 and its wire layout. A nested Data class writes and reads,
 * in a fixed order, the message id, a one-byte type, a ushort-counted list of items and a uint
 * total. The outer component, as an IProtocol, turns raw bytes into a Data through Unmarshal and
 * turns a Data back into bytes through Marshal. Process hands a decoded Data to every subscribed
 * listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 连抽协议返回	
//</summary>
public class series_pray_s2c: MonoBehaviour, IProtocol {
	/// <summary>
	/// Written as the first field of every Data, so each message carries its own id on the wire.
	/// </summary>
	public static readonly ushort MSGID = 705;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;			// 协议号
		public byte praytype;			// 抽奖类型
		public List<items> itemlist;			// 物品列表
		public uint diamondallcount;			// 钻石总抽奖次数
		
		public Data() {
			msgid = MSGID;
			praytype = 0;
			itemlist = new List<items>();
			diamondallcount = 0;
			
		}
		
		public Data(byte _praytype , List<items> _itemlist , uint _diamondallcount) {
			msgid = MSGID;
			praytype = _praytype;
			itemlist = _itemlist;
			diamondallcount = _diamondallcount;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(praytype);
			// The list length goes out as a ushort before the entries, and Unmarshal reads it back
			// to know how many items follow; a list of two items writes the count 2 and then both
			// items.
			os.Marshal((ushort)itemlist.Count);
			foreach (items v in itemlist)
			{
				os.Marshal(v);
			}
			os.Marshal(diamondallcount);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			praytype = os.Unmarshal_byte();
			int itemlist_size = os.Unmarshal_ushort();
			while (itemlist_size-- > 0)
			{
				items v;
				v = new items();
				v.Unmarshal(os);
				itemlist.Add(v);
			}
			diamondallcount = os.Unmarshal_uint();
			return os;
		}
		
		public override string ToString() 
		{
			System.Text.StringBuilder ss = new System.Text.StringBuilder();
			ss.Append('(');
			ss.Append(msgid).Append(',');
			ss.Append(praytype).Append(',');
			ss.Append('[');
			foreach (items v in itemlist)
			{
				ss.Append(v).Append(',');
			}
			ss.Append(']');
			ss.Append(diamondallcount).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:series_pray_s2c no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((series_pray_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		series_pray_s2c.Data data = new series_pray_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
