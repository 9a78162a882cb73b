/*
 * Converts server-to-client message 721 between bytes and a Data object. The message holds a
 * ushort count of daily refreshes and a list of shopitem records. Unmarshal(byte[]) decodes into a
 * new Data, and Process forwards it to the registered listeners or logs that none exist.
 * Marshal(object) writes the id, the dayfreshnum value, a ushort item count and each item, and
 * Unmarshal reads them back in that same order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_shopitem_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 721;
    private event ProtocolDelegate onReciveEvent;

    public  static ushort  GetMsgId(){ return MSGID; }
    public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }  else {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_shopitem_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_shopitem_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_shopitem_s2c.Data o = new init_shopitem_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		/// <summary>
		/// Both this field and the list count that follows it on the wire are ushort values. Their
		/// order must match in Marshal and Unmarshal, or each would be read as the other.
		/// </summary>
		public ushort dayfreshnum;
		public List<shopitem> items;


		public Data()
		{
			msgid = 721;
			dayfreshnum = 0;
			items = new List<shopitem>();
		}


		/// <summary>
		/// The items list is kept by reference rather than copied.
		/// </summary>
		public Data(ushort dayfreshnum, List<shopitem> items)
		{
			msgid = 721;
			this.dayfreshnum = dayfreshnum;
			this.items = items;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(dayfreshnum);
			// The items list must hold at most 65535 entries, because the count is cast to ushort.
			os.Marshal((ushort)items.Count);
			foreach (shopitem _a_ in items)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// A count of 0 reads no items. Each decoded shopitem is appended to the list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			dayfreshnum = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				shopitem _v_ = new shopitem();
				_v_.Unmarshal(os);
				items.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// The default Data prints as "(721,0,[])".
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append(dayfreshnum).Append(",");
			ss.Append("[");
			foreach (shopitem _v_ in items)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append(")");
			return ss.ToString();
		}
	} //Data

}

}
