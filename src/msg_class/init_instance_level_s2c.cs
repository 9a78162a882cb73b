/*
 * Carries server-to-client message 550, made of two lists, between raw bytes and a Data object.
 * Unmarshal(byte[]) decodes into a fresh Data, Process forwards the result to the registered
 * listeners or logs that none exist, and Marshal(object) encodes a Data back to bytes. On the
 * wire, the message id comes first, then each list in field order as a ushort count followed by
 * its entries.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Timers;
using UnityEngine;
using msg_class;

namespace msg_class
{
public class init_instance_level_s2c : MonoBehaviour, IProtocol
{
    public static readonly ushort  MSGID = 550;
    private event ProtocolDelegate onReciveEvent;

    public  static ushort  GetMsgId(){ return MSGID; }
    public void AddReciveListener(ProtocolDelegate p) { onReciveEvent += p; }
    public void RemoveReciveListener(ProtocolDelegate p) { onReciveEvent -= p; }

    /// <summary>
    /// A listener receives the object returned by Unmarshal and must cast it back to
    /// init_instance_level_s2c.Data itself.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }  else {
            NGUIDebug.Log("!!!!!!!! error: s2c  msgname:init_instance_level_s2c no handle ");            
        }
    }

    public byte[] Marshal(object data) {
        OctetsStream os = new OctetsStream();
        ((init_instance_level_s2c.Data)data).Marshal(os);
        return os.GetBytes();
    }

    public object Unmarshal(byte[] stream) {
        init_instance_level_s2c.Data o = new init_instance_level_s2c.Data();
        o.Unmarshal(new OctetsStream( new Octets(stream)));
        return o;
    }

    public 	class Data : IMarshal
	{
		public  ushort msgid;
		public List<instance_level> levelinfo;
		public List<charpter_reward> rewards;


		public Data()
		{
			msgid = 550;
			levelinfo = new List<instance_level>();
			rewards = new List<charpter_reward>();
		}


		/// <summary>
		/// Both lists are kept by reference rather than copied, so decoding into this object adds
		/// to the caller's lists.
		/// </summary>
		public Data(List<instance_level> levelinfo, List<charpter_reward> rewards)
		{
			msgid = 550;
			this.levelinfo = levelinfo;
			this.rewards = rewards;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			// Each list must stay at or below 65535 entries, because the cast keeps only the low
			// 16 bits of Count.
			os.Marshal((ushort)levelinfo.Count);
			foreach (instance_level _a_ in levelinfo)
			{
				os.Marshal(_a_);
			}
			os.Marshal((ushort)rewards.Count);
			foreach (charpter_reward _a_ in rewards)
			{
				os.Marshal(_a_);
			}
			return os;
		}

		/// <summary>
		/// The levelinfo loop must run before the rewards loop, matching Marshal. Entries are
		/// appended to whatever the lists already hold.
		/// </summary>
		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				instance_level _v_ = new instance_level();
				_v_.Unmarshal(os);
				levelinfo.Add(_v_);
			}
			for (int i=os.Unmarshal_ushort(); i>0; --i)
			{
				charpter_reward _v_ = new charpter_reward();
				_v_.Unmarshal(os);
				rewards.Add(_v_);
			}
			return os;
		}

		/// <summary>
		/// With both lists empty this yields "(550,[][])". Each entry inside a bracket is followed
		/// by a comma.
		/// </summary>
		public override string ToString()
		{
			StringBuilder ss = new StringBuilder();
			ss.Append("(");
			ss.Append(msgid).Append(",");
			ss.Append("[");
			foreach (instance_level _v_ in levelinfo)
			{
				ss.Append(_v_).Append(",");
			}
			ss.Append("]");
			ss.Append("[");
			foreach (charpter_reward _v_ in rewards)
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
