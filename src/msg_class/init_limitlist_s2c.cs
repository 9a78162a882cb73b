/*
 * Encodes and decodes server-to-client message 737, which holds five lists: one of surplusinfo
 * records and four of long values. Unmarshal(byte[]) fills a fresh Data from an OctetsStream, and
 * Process delivers it to the subscribed delegates or logs an error when there are none.
 * Marshal(object) writes the message id, then each list in declared order as a ushort count and
 * its entries. Reader and writer must keep that same order for the five lists, since nothing in
 * the stream marks where one list ends except its count.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_limitlist_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 737;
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_limitlist_s2c no handle ");            
        }
    }

    /// <summary>
    /// The argument must be an init_limitlist_s2c.Data. If it is null the cast succeeds, but the
    /// following Marshal call throws NullReferenceException.
    /// </summary>
    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_limitlist_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_limitlist_s2c.Data o = new init_limitlist_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<surplusinfo> surpluslist;
		public List<long> refreshusetimes;
		public List<long> buyusetimes;
		public List<long> malllistid;
		public List<long> malltype;


		public Data()
		{
			msgid = 737;
			surpluslist = new List<surplusinfo>();
			refreshusetimes = new List<long>();
			buyusetimes = new List<long>();
			malllistid = new List<long>();
			malltype = new List<long>();
		}


		/// <summary>
		/// All five lists are kept by reference, so the caller's lists become this message's
		/// contents.
		/// </summary>
		public Data(List<surplusinfo> surpluslist, List<long> refreshusetimes, List<long> buyusetimes, List<long> malllistid, List<long> malltype)
		{
			msgid = 737;
			this.surpluslist = surpluslist;
			this.refreshusetimes = refreshusetimes;
			this.buyusetimes = buyusetimes;
			this.malllistid = malllistid;
			this.malltype = malltype;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count is cast to ushort, so any list longer than 65535 entries would write a
			// wrapped count while still writing all of its entries.
			os.Marshal((ushort)surpluslist.Count);
			foreach (surplusinfo _a_ in surpluslist)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)refreshusetimes.Count);
			// For the long lists, each entry is written through the long overload of
			// OctetsStream.Marshal. Unmarshal_long reads those entries back.
			foreach (long _a_ in refreshusetimes)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)buyusetimes.Count);
			foreach (long _a_ in buyusetimes)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)malllistid.Count);
			foreach (long _a_ in malllistid)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)malltype.Count);
			foreach (long _a_ in malltype)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// Five loops run in the same order as Marshal. Each loop consumes its own count and then
		/// exactly that many entries before the next count is read. A count of 0 adds nothing to
		/// its list.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				surplusinfo _v_ = new surplusinfo();
				_v_.Unmarshal(os);
				surpluslist.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				long _v_ = os.Unmarshal_long();
				refreshusetimes.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				long _v_ = os.Unmarshal_long();
				buyusetimes.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				long _v_ = os.Unmarshal_long();
				malllistid.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				long _v_ = os.Unmarshal_long();
				malltype.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// Empty lists produce "(737,[][][][][])". Each long is followed by a comma, for example
		/// "[3,7,]".
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (surplusinfo _v_ in surpluslist)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (long _v_ in refreshusetimes)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (long _v_ in buyusetimes)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (long _v_ in malllistid)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (long _v_ in malltype)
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
