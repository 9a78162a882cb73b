/*
 * Encodes and decodes the reply with message id 669, which carries an Int64 roleid and a rolename
 * string and no http_auth. Data writes msgid, roleid and rolename in that order and reads them
 * back the same way. The outer IProtocol component converts between Data and bytes and hands
 * decoded replies to listeners.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_name_s2c : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 669;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public Int64 roleid;
		public String rolename;

		/// <summary>
		/// Built without a NetworkManager lookup, since the reply has no auth field.
		/// </summary>
		public Data() {
			msgid = 669;
			roleid = 0;
			rolename = String.Empty;
		}

		public Data(Int64 roleid,String rolename) {
			msgid = 669;
			this.roleid = roleid;
			this.rolename = rolename;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(roleid);
			os.Marshal(rolename);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			roleid = os.Unmarshal_long();
			rolename = os.Unmarshal_string();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(roleid).Append(',');
			// For roleid 42 and rolename abc the output is (669,42,abc,).
			sb.Append(rolename).Append(',');
			sb.Append(')');
			return sb.ToString();
		}
	}

	////////////////分割线//////////////////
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
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
		else
		{
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_name_s2c"+" no handle ");
		}
    }

    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
    }

    /// <summary>
    /// Decodes onto a Data that already holds the defaults, so every field is replaced by what the
    /// stream contains.
    /// </summary>
    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
        return data;
    }
	////////////////分割线//////////////////

}
}
