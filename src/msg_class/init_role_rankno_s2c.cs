/*
 * Carries server-to-client message 804, a list of kv entries, between bytes and a Data object.
 * Unmarshal(byte[]) builds and fills a new Data, and Process delivers it to the subscribed
 * delegates or logs that there are none. Marshal(object) writes the id, a ushort count and then
 * each entry.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_role_rankno_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 804;
    /// <summary>
    /// The handlers receive the decoded message as object and must cast it to
    /// init_role_rankno_s2c.Data.
    /// </summary>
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_role_rankno_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_role_rankno_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_role_rankno_s2c.Data o = new init_role_rankno_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<kv> rankno;


		public Data()
		{
			msgid = 804;
			rankno = new List<kv>();
		}


		public Data(List<kv> rankno)
		{
			msgid = 804;
			this.rankno = rankno;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// No more than 65535 entries can be encoded, because the count is cast to ushort.
			os.Marshal((ushort)rankno.Count);
			foreach (kv _a_ in rankno)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// The count read here sets how many kv entries are consumed from the stream. Each entry is
		/// appended to the list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				kv _v_ = new kv();
				_v_.Unmarshal(os);
				rankno.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// An empty list prints as "(804,[])".
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (kv _v_ in rankno)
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
