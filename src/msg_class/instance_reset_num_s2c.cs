/**********************************************************************
重置剩余次数
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 568, which carries a level id and a one-byte use count.
    /// </summary>
    public class instance_reset_num_s2c : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 568;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    public uint levelid;
    	    /// <summary>
    	    /// Range 0 to 255, since it travels as a single byte.
    	    /// </summary>
    	    public byte used_times;
    	    public Data()// default
    	    {
    	        msgid = 568;
    	        levelid = 0;
    	        used_times = 0;
    	    }

    	    public Data(uint levelid, byte used_times)// all param constructor
    	    {
    	        msgid = 568;
    	        this.levelid = levelid;
    	        this.used_times = used_times;
    	    }
            /// <summary>
            /// Writes msgid, levelid, then used_times. Unmarshal reads the same three types in this
            /// order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(levelid);
                os.Marshal(used_times);
                
                return os;
            }

            /// <summary>
            /// Overwrites all three fields. A shorter stream fails at whichever read runs out.
            /// </summary>
            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                levelid = os.Unmarshal_uint();
                used_times = os.Unmarshal_byte();
                
                return os;
            }

            /// <summary>
            /// For example, levelid 12 with used_times 3 prints (568,12,3,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(levelid).Append(',');
                bs.Append(used_times).Append(',');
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
    	/// Forwards the decoded Data to each subscriber. With none it only logs.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_reset_num_s2c no handle ");
    	}

        /// <summary>
        /// Requires a Data argument for the cast.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// Builds a default Data and fills it from the bytes.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
