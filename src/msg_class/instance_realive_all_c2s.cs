/**********************************************************************
一键回复
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 565, whose payload is an auth block and a single 64-bit seal
    /// value.
    /// </summary>
    public class instance_realive_all_c2s : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 565;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    public http_auth auth;
    	    public ulong seal;
    	    public Data()// default
    	    {
    	        msgid = 565;
                // Fetched per message id from NetworkManager, which therefore must exist before
                // any Data is built.
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        seal = 0;
    	    }

    	    public Data(ulong seal)// all param constructor
    	    {
    	        msgid = 565;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        this.seal = seal;
    	    }
            /// <summary>
            /// Writes msgid, auth and seal in this order, and Unmarshal reads them back in the same
            /// order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(seal);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                // Overwrites the constructor's auth object in place instead of assigning a new
                // one.
                auth.Unmarshal(os);
                // Must stay ulong on both sides. Reading another width would shift every later
                // read.
                seal = os.Unmarshal_ulong();
                
                return os;
            }

            /// <summary>
            /// For example, seal 9 prints (565,&lt;auth&gt;,9,), keeping the trailing comma after
            /// the last field.
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(auth).Append(',');
                bs.Append(seal).Append(',');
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
    	/// Calls all subscribed handlers. Without any subscribers it only logs.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_realive_all_c2s no handle ");
    	}

        /// <summary>
        /// Data must be a Data instance, otherwise the cast throws.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// The default Data fetches its own auth, and Unmarshal then replaces it with the decoded
        /// one.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
