/*
 * Converts server-to-client message 580, whose payload is a list of itemdata, between raw bytes
 * and a Data object. Unmarshal(byte[]) fills a fresh Data, and Process forwards it to every
 * delegate added through AddReciveListener or logs an error when there are none. Marshal(object)
 * produces the bytes: the message id, a ushort count, then each item.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_package_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 580;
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_package_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_package_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    /// <summary>
    /// A new Data is created on every call, so decoded items never mix with those from an earlier
    /// message.
    /// </summary>
    public object Unmarshal(byte[] stream) {
        init_package_s2c.Data o = new init_package_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<itemdata> items;


		public Data()
		{
			msgid = 580;
			items = new List<itemdata>();
		}


		/// <summary>
		/// The list is kept by reference, so decoding into this object would add to the caller's
		/// list.
		/// </summary>
		public Data(List<itemdata> items)
		{
			msgid = 580;
			this.items = items;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// The items list must hold at most 65535 entries, because Count is cast to ushort.
			os.Marshal((ushort)items.Count);
			foreach (itemdata _a_ in items)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// The msgid read here overwrites the constructor's 580 without being compared with it.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				itemdata _v_ = new itemdata();
				_v_.Unmarshal(os);
				items.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// An empty item list gives "(580,[])".
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (itemdata _v_ in items)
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
