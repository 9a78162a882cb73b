/*
 * Converts server-to-client message 511 between bytes and a Data object that holds three lists,
 * and hands each decoded object to registered listeners. Unmarshal(byte[]) builds an empty Data,
 * fills it from an OctetsStream over the bytes and returns it. Process then passes that object to
 * every delegate added through AddReciveListener, or logs an error if none is registered.
 * Marshal(object) runs the other way: it writes the id, then each list as a ushort count followed
 * by its entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_heros_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 511;
    /// <summary>
    /// This is a multicast event, so adding the same handler twice makes Process call it twice.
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_heros_s2c no handle ");            
        }
    }

    /// <summary>
    /// The argument must be an init_heros_s2c.Data; any other type fails the cast with
    /// InvalidCastException.
    /// </summary>
    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_heros_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_heros_s2c.Data o = new init_heros_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<hero> heros_info;
		public List<hero_skill> skills;
		public List<hero_giftnum> giftnum;


		public Data()
		{
			msgid = 511;
			heros_info = new List<hero>();
			skills = new List<hero_skill>();
			giftnum = new List<hero_giftnum>();
		}


		/// <summary>
		/// The lists are stored by reference, so a later Unmarshal on this object appends into the
		/// caller's lists.
		/// </summary>
		public Data(List<hero> heros_info, List<hero_skill> skills, List<hero_giftnum> giftnum)
		{
			msgid = 511;
			this.heros_info = heros_info;
			this.skills = skills;
			this.giftnum = giftnum;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The count is cast to ushort, so a list must hold at most 65535 entries. With 65537
			// entries the count written would be 1, but every entry would still be written.
			os.Marshal((ushort)heros_info.Count);
			foreach (hero _a_ in heros_info)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)skills.Count);
			foreach (hero_skill _a_ in skills)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)giftnum.Count);
			foreach (hero_giftnum _a_ in giftnum)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// Reads in exactly the order Marshal writes. Each loop first reads its count, and a count
		/// of 0 skips the loop. The msgid from the stream replaces the constructor's 511 without
		/// being checked.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				hero _v_ = new hero();
				_v_.Unmarshal(os);
				heros_info.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				hero_skill _v_ = new hero_skill();
				_v_.Unmarshal(os);
				skills.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				hero_giftnum _v_ = new hero_giftnum();
				_v_.Unmarshal(os);
				giftnum.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// With all three lists empty this gives "(511,[][][])": each element is followed by a
		/// comma, and no separator is placed between the bracket groups.
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (hero _v_ in heros_info)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (hero_skill _v_ in skills)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (hero_giftnum _v_ in giftnum)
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
