/**********************************************************************
实例副本结算结果
*********************************************************************/

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Reply counterpart of message 553: a Unity component that decodes incoming bytes into Data
    /// and forwards them to the handlers registered on this instance.
    /// </summary>
    public class instance_level_result_s2c : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 554;

    	/// <summary>
    	/// Has no auth field, so constructing a Data does not touch NetworkManager.
    	/// </summary>
    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    public uint levelid;
    	    public List<kv> values;
    	    public Data()// default
    	    {
    	        msgid = 554;
    	        levelid = 0;
    	        values = new List<kv>();
    	    }

    	    public Data(uint levelid, List<kv> values)// all param constructor
    	    {
    	        msgid = 554;
    	        this.levelid = levelid;
    	        this.values = values;
    	    }
            /// <summary>
            /// Writes msgid, levelid, a count, then the kv records. Unmarshal reads them back in
            /// exactly this order and with these types.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(levelid);

                // A 16-bit count, so values is limited to 65535 entries for the reader to see them
                // all.
                os.Marshal((UInt16)values.Count);
                foreach (kv value in values)
                {
                    os.Marshal(value);
                }
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               // The decoded id overwrites 554 without any check against MSGID.
               msgid = os.Unmarshal_ushort();
                levelid = os.Unmarshal_uint();

                // Appends count kv records to values. Starting from the default constructor's
                // empty list, a count of 3 leaves exactly three entries.
                for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
                {
                    kv value = new kv();
                    value.Unmarshal(os);
                    values.Add(value);
                }
                
                return os;
            }

            /// <summary>
            /// For example, levelid 4 with one kv prints (554,4,[&lt;kv&gt;,]), because each entry
            /// carries its own trailing comma.
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(levelid).Append(',');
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
    	/// Handlers receive the object exactly as Unmarshal returned it, a Data. With nothing
    	/// subscribed the message is only logged and dropped.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_level_result_s2c no handle ");
    	}

        /// <summary>
        /// Throws if data is not a Data.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Creates a default Data and fills it from the byte array.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
