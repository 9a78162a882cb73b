/**********************************************************************
实例副本结算
*********************************************************************/

using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component that converts this request's Data to bytes and back, and passes a decoded
    /// payload to every handler registered through AddReciveListener.
    /// </summary>
    public class instance_level_result_c2s : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 553;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// Set from NetworkManager for message id 553 whenever a Data is constructed, so
    	    /// creating one, including inside Unmarshal(byte[]), needs that singleton to be
    	    /// reachable.
    	    /// </summary>
    	    public http_auth auth;
    	    public uint levelid;
    	    public List<kv> values;
    	    public Data()// default
    	    {
    	        msgid = 553;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        levelid = 0;
    	        values = new List<kv>();
    	    }

    	    public Data(uint levelid, List<kv> values)// all param constructor
    	    {
    	        msgid = 553;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        this.levelid = levelid;
    	        this.values = values;
    	    }
            /// <summary>
            /// Writes msgid, auth, levelid, a count, then each kv. Unmarshal reads the same types
            /// in the same order, so a field change has to be made in both.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(levelid);

                // The count is written as an unsigned 16-bit value and Unmarshal loops on it, so
                // values must hold at most 65535 entries for the prefix to match the records after
                // it.
                os.Marshal((UInt16)values.Count);
                foreach (kv value in values)
                {
                    os.Marshal(value);
                }
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               // The decoded id replaces the constant 553 and is not compared with MSGID.
               msgid = os.Unmarshal_ushort();
                // Decodes into the auth object the constructor fetched, overwriting it in place.
                auth.Unmarshal(os);
                levelid = os.Unmarshal_uint();

                // Reads the count, then that many kv records, and appends them to values. A Data
                // from the default constructor starts with an empty list, so it ends up with
                // exactly the decoded entries, and a count of 0 leaves it empty.
                for (int _ = os.Unmarshal_ushort(); _ > 0; --_)
                {
                    kv value = new kv();
                    value.Unmarshal(os);
                    values.Add(value);
                }
                
                return os;
            }

            /// <summary>
            /// Every field is followed by a comma, and so is every list entry. For example, levelid
            /// 7 with no values gives (553,&lt;auth&gt;,7,[]).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(auth).Append(',');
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
    	/// Invokes every subscribed handler with the same object. With no subscribers it only logs.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_level_result_c2s no handle ");
    	}

        /// <summary>
        /// The cast means any object that is not a Data throws InvalidCastException. A null
        /// argument throws NullReferenceException when Data.Marshal is reached.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Starts from a default Data, which also fetches a fresh auth, then overwrites each field
        /// from the bytes.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
