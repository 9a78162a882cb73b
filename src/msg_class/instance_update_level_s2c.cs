/**********************************************************************
更新关卡信息
*********************************************************************/

using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
namespace msg_class{
    /// <summary>
    /// Unity component that decodes a single nested instance_level record and passes it to
    /// registered handlers.
    /// </summary>
    public class instance_update_level_s2c : MonoBehaviour, IProtocol
    {
    	public static readonly ushort MSGID = 556;

    	public class Data : IMarshal
    	{
    	    public ushort msgid;
    	    /// <summary>
    	    /// The default constructor creates an empty instance_level, so Unmarshal always has an
    	    /// object to decode into.
    	    /// </summary>
    	    public instance_level levelinfo;
    	    public Data()// default
    	    {
    	        msgid = 556;
    	        levelinfo = new instance_level();
    	    }

    	    public Data(instance_level levelinfo)// all param constructor
    	    {
    	        msgid = 556;
    	        this.levelinfo = levelinfo;
    	    }
            /// <summary>
            /// Writes msgid, then hands the nested levelinfo to the stream's Marshal. The nested
            /// record's own layout follows the id.
            /// </summary>
            public OctetsStream Marshal(OctetsStream os)
            {
                os.Marshal(msgid);
                os.Marshal(levelinfo);
                
                return os;
            }

            public OctetsStream Unmarshal(OctetsStream os)
            {
               msgid = os.Unmarshal_ushort();
                // Decodes into the existing levelinfo object rather than creating a new one. With
                // the all-param constructor and a null argument, this line would throw.
                levelinfo.Unmarshal(os);
                
                return os;
            }

            /// <summary>
            /// Appends levelinfo through its ToString, then a trailing comma:
            /// (556,&lt;levelinfo&gt;,).
            /// </summary>
            public override string ToString()
            {
                StringBuilder bs = new StringBuilder();
                bs.Append('(');
                bs.Append(msgid).Append(',');
                bs.Append(levelinfo).Append(',');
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

    	public void Process(object data)
    	{
            // Calls every handler, or only logs when none are registered.
            if (onReciveEvent != null) onReciveEvent(data);
    		else NGUIDebug.Log("!!!!!!!! error: s2c  msgname:instance_update_level_s2c no handle ");
    	}

        public byte[] Marshal(object data)
        {
            // Throws if data is not a Data.
            OctetsStream os = new OctetsStream();
            ((Data)data).Marshal(os);
            return os.GetBytes();
        }

        public object Unmarshal(byte[] stream)
        {
            // A default Data supplies the empty instance_level that Unmarshal fills.
            Data data = new Data();
            data.Unmarshal(new OctetsStream(new Octets(stream)));
            return data;
        }
    }
}
