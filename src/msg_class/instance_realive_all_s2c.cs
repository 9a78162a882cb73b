/**********************************************************************
一键回复
*********************************************************************/

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 566, whose payload is a list of 64-bit hero ids that it decodes
    /// and hands to registered handlers.
    /// </summary>
    public class instance_realive_all_s2c : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 566;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// Kept as a plain list in wire order. Duplicates are written and read back as they
    	    /// are.
    	    /// </summary>
    	    public List<ulong> heroids;
    	    public Data()// default
    	    {
    	        msgid = 566;
    	        heroids = new List<ulong>();
    	    }

    	    public Data(List<ulong> heroids)// all param constructor
    	    {
    	        msgid = 566;
    	        this.heroids = heroids;
    	    }
            /// <summary>
            /// Writes msgid, then a 16-bit count, then each id as a ulong. Unmarshal mirrors this
            /// layout.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);

                // The count occupies an unsigned 16-bit value, so the list should not exceed 65535
                // ids.
                os.Marshal((UInt16)heroids.Count);
                foreach (ulong value in heroids)
                {
                    os.Marshal(value);
                }
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               // Replaces 566 with whatever id the stream holds.
               msgid = os.Unmarshal_ushort();

                // Reads the count, then that many ulong values in order. A count of 0 leaves
                // heroids empty.
                for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
                {
                    ulong value = os.Unmarshal_ulong();
                    heroids.Add(value);
                }
                
                return os;
            }

            /// <summary>
            /// For example, ids 5 and 6 print (566,[5,6,]).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append('[');
                foreach (ulong value in heroids)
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
    	/// Passes the decoded Data to every handler, or only logs when none are registered.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_realive_all_s2c no handle ");
    	}

        /// <summary>
        /// The cast requires a Data argument.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Decodes into a fresh Data, whose list starts empty, so it holds only the ids from this
        /// byte array.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
