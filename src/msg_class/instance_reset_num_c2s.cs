/**********************************************************************
重置剩余次数
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 567, whose payload is a single level id.
    /// </summary>
    public class instance_reset_num_c2s : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 567;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// Unlike the requests that carry auth, this Data holds only msgid and levelid, so
    	    /// building it does not involve NetworkManager.
    	    /// </summary>
    	    public uint levelid;
    	    public Data()// default
    	    {
    	        msgid = 567;
    	        levelid = 0;
    	    }

    	    public Data(uint levelid)// all param constructor
    	    {
    	        msgid = 567;
    	        this.levelid = levelid;
    	    }
            /// <summary>
            /// Writes msgid then levelid, the exact order Unmarshal expects.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(levelid);
                
                return os;
            }

            /// <summary>
            /// Reads a ushort id then a uint level id. The id is not checked against MSGID.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                levelid = os.Unmarshal_uint();
                
                return os;
            }

            /// <summary>
            /// For example, levelid 12 prints (567,12,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(levelid).Append(',');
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
    	/// Invokes all subscribed handlers, or only logs when there are none.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_reset_num_c2s no handle ");
    	}

        /// <summary>
        /// Throws on any argument that is not a Data.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Fills a default Data from the byte array.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
