/*
 * Decodes the reply with id 703. After the message id come a one-byte type, a ushort-counted list
 * of items and three uint values. Marshal writes the list as its count followed by each item.
 * Unmarshal reads the count, creates one items per entry and lets each read its own fields, then
 * reads the three trailing uints. The outer component builds a fresh Data from raw bytes and hands
 * it to subscribed listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using msg_class;

namespace msg_class {
//<summary>
// 抽奖返回	
//</summary>
public class single_pray_s2c: MonoBehaviour, IProtocol {
	public static readonly ushort MSGID = 703;
	
	// s2c 实体对象定义
	public class Data : IMarshal {
	
		
		
		
		public ushort msgid;
		public byte praytype;			// 抽奖类型
		public List<items> itemlist;			// 物品列表
		public uint time;			// 玩家下次抽奖剩余时间
		public uint count;			// 玩家抽奖总次数
		public uint diamondallcount;			// 钻石总抽奖次数
		
		public Data() {
			msgid = MSGID;
			praytype = 0;
			itemlist = new List<items>();
			time = 0;
			count = 0;
			diamondallcount = 0;
			
		}
		
		public Data(byte _praytype , List<items> _itemlist , uint _time , uint _count , uint _diamondallcount) {
			msgid = MSGID;
			praytype = _praytype;
			itemlist = _itemlist;
			time = _time;
			count = _count;
			diamondallcount = _diamondallcount;
			
		}
		
		public OctetsStream Marshal(OctetsStream os) 
		{
			os.Marshal(msgid);
			os.Marshal(praytype);
			// The count comes before the entries so the reader knows where the list ends and time
			// starts; a list of 3 items writes 3, then the three items, then time, count and
			// diamondallcount.
			os.Marshal((ushort)itemlist.Count);
			foreach (items v in itemlist)
			{
				os.Marshal(v);
			}
			os.Marshal(time);
			os.Marshal(count);
			os.Marshal(diamondallcount);
			return os;
		}
		
		public OctetsStream Unmarshal(OctetsStream os) 
		{
			msgid = os.Unmarshal_ushort();
			praytype = os.Unmarshal_byte();
			int itemlist_size = os.Unmarshal_ushort();
			// The post-decrement runs the body exactly itemlist_size times; with 0 the body does
			// not run and time is read next.
			while (itemlist_size-- > 0)
			{
				items v;
				v = new items();
				v.Unmarshal(os);
				itemlist.Add(v);
			}
			time = os.Unmarshal_uint();
			count = os.Unmarshal_uint();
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
			ss.Append(time).Append(',');
			ss.Append(count).Append(',');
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:single_pray_s2c no handle ");
		}
	}
	
		public byte[] Marshal(object data) {
		OctetsStream os = new OctetsStream();
		((single_pray_s2c.Data)data).Marshal(os);
		return os.GetBytes();
	}

	public object Unmarshal(byte[] stream) {
		single_pray_s2c.Data data = new single_pray_s2c.Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
		return data;
	}
	
}


}
