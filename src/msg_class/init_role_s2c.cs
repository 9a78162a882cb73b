/*
 * Converts server-to-client message 510 between bytes and a Data object. The message holds a ulong
 * role id and a list of kv attributes. Unmarshal(byte[]) decodes into a new Data, and Process
 * forwards it to the registered listeners or logs an error. Marshal(object) writes the message id,
 * the ulong, then a ushort count and each attribute, in that order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_role_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 510;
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_role_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_role_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_role_s2c.Data o = new init_role_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public ulong roleid;
		public List<kv> attrs;


		/// <summary>
		/// roleid starts at 0 and attrs starts empty, so Unmarshal sees clean fields to fill.
		/// </summary>
		public Data()
		{
			msgid = 510;
			roleid = 0;
			attrs = new List<kv>();
		}


		public Data(ulong roleid, List<kv> attrs)
		{
			msgid = 510;
			this.roleid = roleid;
			this.attrs = attrs;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			// The roleid must be written between the msgid and the attribute count. Unmarshal
			// reads it in that same position with Unmarshal_ulong.
			os.Marshal(msgid);
			os.Marshal(roleid);
			// The attrs list must hold at most 65535 entries, because Count is cast to ushort.
			os.Marshal((ushort)attrs.Count);
			foreach (kv _a_ in attrs)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// Attributes are appended after any that are already present. A count of 0 leaves attrs
		/// unchanged.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			roleid = os.Unmarshal_ulong();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				kv _v_ = new kv();
				_v_.Unmarshal(os);
				attrs.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// The default Data prints as "(510,0,[])", with roleid placed between msgid and the
		/// attribute list.
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append(roleid).Append(",");
			ss.Append("[");
			foreach (kv _v_ in attrs)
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
