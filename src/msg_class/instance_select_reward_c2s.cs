/**********************************************************************
选择奖励
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component for message 561, whose payload is an auth block and a one-byte selection.
    /// </summary>
    public class instance_select_reward_c2s : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 561;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// Fetched from NetworkManager for id 561 in both constructors, so that singleton must
    	    /// be available.
    	    /// </summary>
    	    public http_auth auth;
    	    /// <summary>
    	    /// A byte, so selections run from 0 to 255.
    	    /// </summary>
    	    public byte selectid;
    	    public Data()// default
    	    {
    	        msgid = 561;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        selectid = 0;
    	    }

    	    public Data(byte selectid)// all param constructor
    	    {
    	        msgid = 561;
                auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
    	        this.selectid = selectid;
    	    }
            /// <summary>
            /// Writes msgid, auth, selectid. Unmarshal reads the same types in this order.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(auth);
                os.Marshal(selectid);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                // Overwrites the constructor-fetched auth object in place.
                auth.Unmarshal(os);
                selectid = os.Unmarshal_byte();
                
                return os;
            }

            /// <summary>
            /// For example, selectid 2 prints (561,&lt;auth&gt;,2,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(auth).Append(',');
                bs.Append(selectid).Append(',');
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
    	/// Hands the Data to every registered handler, or only logs when none is registered.
    	/// </summary>
    	public void Process(object data)
    	{
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_select_reward_c2s no handle ");
    	}

        /// <summary>
        /// Data has to be a Data, or the cast throws.
        /// </summary>
        public byte[] Marshal(object data)
        {
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        /// <summary>
        /// The default Data fetches a fresh auth, which Unmarshal then overwrites.
        /// </summary>
        public object Unmarshal(byte[] stream)
        {
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
