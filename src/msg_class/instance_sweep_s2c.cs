/**********************************************************************
扫荡实例副本结果
*********************************************************************/

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 557, whose payload is a 16-bit level id, a one-byte use count
    /// and a list of kv records.
    /// </summary>
    public class instance_sweep_s2c : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 557;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// A ushort, matching the 16-bit level id of the 556 request.
    	    /// </summary>
    	    public ushort levelid;
    	    /// <summary>
    	    /// Range 0 to 255.
    	    /// </summary>
    	    public byte used_times;
    	    public List<kv> values;
    	    public Data()// default
    	    {
    	        msgid = 557;
    	        levelid = 0;
    	        used_times = 0;
    	        values = new List<kv>();
    	    }

    	    public Data(ushort levelid, byte used_times, List<kv> values)// all param constructor
    	    {
    	        msgid = 557;
    	        this.levelid = levelid;
    	        this.used_times = used_times;
    	        this.values = values;
    	    }
            /// <summary>
            /// Writes msgid, levelid, used_times, a 16-bit count and each kv. Unmarshal mirrors
            /// this sequence.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(levelid);
                os.Marshal(used_times);

                // The count is an unsigned 16-bit value, so values should hold no more than 65535
                // entries.
                os.Marshal((UInt16)values.Count);
                foreach (kv value in values)
                {
                    os.Marshal(value);
                }
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                // Read as a ushort because Marshal writes levelid that way.
                levelid = os.Unmarshal_ushort();
                used_times = os.Unmarshal_byte();

                // Reads the count, then appends that many kv records. A default Data starts empty,
                // so a count of 0 leaves values empty.
                for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
                {
                    kv value = new kv();
                    value.Unmarshal(os);
                    values.Add(value);
                }
                
                return os;
            }

            /// <summary>
            /// For example, levelid 30, used_times 2 and no values print (557,30,2,[]).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(levelid).Append(',');
                bs.Append(used_times).Append(',');
                bs.Append('[');
                foreach (kv value in values)
                {
                    bs.Append(value).Append(',');
                }

                bs.Append(']');
                bs.Append(')');
                return bs.ToString();
            }
        }

        // 获取消息id
    	public static ushort GetMsgId()
    	{
    		return MSGID;
    	}

    	private event ProtocolDelegate onReciveEvent;

        public void AddReciveListener(ProtocolDelegate p)
        {
        	this.onReciveEvent += p;
        }

        public void RemoveReciveListener(ProtocolDelegate p)
        {
        	this.onReciveEvent -= p;
        }

    	/// <summary>
    	/// Forwards the Data to every subscriber, or only logs when none is subscribed.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_sweep_s2c no handle ");
    	}

        /// <summary>
        /// Requires a Data argument.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Decodes into a fresh Data whose list starts empty.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
