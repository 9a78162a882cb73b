/**********************************************************************
扫荡实例副本
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 556, whose payload is an auth block and a 16-bit level id.
    /// </summary>
    public class instance_sweep_c2s : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 556;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    public http_auth auth;
    	    /// <summary>
    	    /// Declared ushort here rather than uint, so the ushort stream overloads are used and
    	    /// level ids above 65535 cannot be represented.
    	    /// </summary>
    	    public ushort levelid;
    	    public Data()// default
    	    {
    	        msgid = 556;
                // Obtained from NetworkManager for id 556 on every construction.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        levelid = 0;
    	    }

    	    public Data(ushort levelid)// all param constructor
    	    {
    	        msgid = 556;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        this.levelid = levelid;
    	    }
            /// <summary>
            /// Writes msgid, auth, then levelid as a ushort, which is the layout Unmarshal reads.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(levelid);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                auth.Unmarshal(os);
                // Must stay a ushort read to match Marshal. A uint read would consume two extra
                // bytes.
                levelid = os.Unmarshal_ushort();
                
                return os;
            }

            /// <summary>
            /// For example, levelid 30 prints (556,&lt;auth&gt;,30,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(auth).Append(',');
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
    	/// Invokes all subscribers, or only logs when there are none.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_sweep_c2s no handle ");
    	}

        /// <summary>
        /// Casts to Data, so other argument types throw.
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
