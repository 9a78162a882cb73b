/*
 * Moves server-to-client message 761, whose only payload is a list of maildata records, between
 * bytes and a Data object. Unmarshal(byte[]) decodes into a new Data, and Process passes it to the
 * registered listeners or logs that none exist. Marshal(object) writes the id, a ushort count and
 * then each record.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_mail_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 761;
    private event ProtocolDelegate onReciveEvent;

    public  static ushort  GetMsgId(){ return MSGID; }
    public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

    /// <summary>
    /// With no listener registered, the decoded message is only logged through NGUIDebug and is not
    /// stored.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }  else {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_mail_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_mail_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_mail_s2c.Data o = new init_mail_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<maildata> maillist;


		public Data()
		{
			msgid = 761;
			maillist = new List<maildata>();
		}


		public Data(List<maildata> maillist)
		{
			msgid = 761;
			this.maillist = maillist;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// A maillist longer than 65535 entries cannot be encoded correctly, because the count
			// is cast to ushort.
			os.Marshal((ushort)maillist.Count);
			foreach (maildata _a_ in maillist)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// Records are appended after any that the list already holds. A count of 0 leaves the list
		/// unchanged.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				maildata _v_ = new maildata();
				_v_.Unmarshal(os);
				maillist.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// An empty list gives "(761,[])". With two records it gives "(761,[a,b,])", where each
		/// record's own ToString supplies a and b.
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (maildata _v_ in maillist)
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
