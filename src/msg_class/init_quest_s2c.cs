/*
 * Converts server-to-client message 681 between bytes and a Data object. The message holds a list
 * of int ids and a list of qdata records. Unmarshal(byte[]) decodes into a fresh Data, Process
 * passes it to the registered listeners or logs an error, and Marshal(object) writes the id and
 * then each list as a ushort count followed by its entries. The int list always comes before the
 * qdata list on the wire.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_quest_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 681;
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
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_quest_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_quest_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_quest_s2c.Data o = new init_quest_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<int> finish_ids;
		public List<qdata> accept_quest;


		public Data()
		{
			msgid = 681;
			finish_ids = new List<int>();
			accept_quest = new List<qdata>();
		}


		/// <summary>
		/// Both lists are stored by reference; later appends by Unmarshal go into the caller's
		/// lists.
		/// </summary>
		public Data(List<int> finish_ids, List<qdata> accept_quest)
		{
			msgid = 681;
			this.finish_ids = finish_ids;
			this.accept_quest = accept_quest;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// Each list is limited to 65535 entries, because Count is cast to ushort.
			os.Marshal((ushort)finish_ids.Count);
			foreach (int _a_ in finish_ids)
			{
				// Each id is written with the int overload of OctetsStream.Marshal. Unmarshal
				// reads it back with Unmarshal_int.
				os.Marshal(_a_);
			}
			os.Marshal((ushort)accept_quest.Count);
			foreach (qdata _a_ in accept_quest)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// The finish_ids loop must run before the accept_quest loop, mirroring Marshal. Entries
		/// are appended, and a count of 0 leaves its list unchanged.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				int _v_ = os.Unmarshal_int();
				finish_ids.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				qdata _v_ = new qdata();
				_v_.Unmarshal(os);
				accept_quest.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// Empty lists give "(681,[][])". Ids 4 and 9 in the first list give "(681,[4,9,][])".
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (int _v_ in finish_ids)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (qdata _v_ in accept_quest)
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
