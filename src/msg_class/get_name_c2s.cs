/*
 * Encodes and decodes the request with message id 668, which carries an http_auth value, an Int32
 * type, an Int64 roleid and a rolename string. Data writes these after msgid in that order, and
 * Unmarshal reads them back with matching widths. The outer IProtocol component turns a Data into
 * bytes and bytes into a new Data, and forwards received objects to listeners. get_name_s2c uses
 * the same roleid and rolename layout, without auth or type.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_name_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 668;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public Int32 type;
		public Int64 roleid;
		public String rolename;

		public Data() {
			msgid = 668;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			type = 0;
			roleid = 0;
			// Starts empty rather than null until a caller or Unmarshal supplies a name.
			rolename = String.Empty;
		}

		public Data(Int32 type,Int64 roleid,String rolename) {
			msgid = 668;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.type = type;
			this.roleid = roleid;
			this.rolename = rolename;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(type);
			os.Marshal(roleid);
			os.Marshal(rolename);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			// Reads must keep the order and widths Marshal uses: ushort, auth, int, long, string.
			// Reading roleid as an int, for example, would shift every later field.
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			type = os.Unmarshal_int();
			roleid = os.Unmarshal_long();
			rolename = os.Unmarshal_string();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(type).Append(',');
			sb.Append(roleid).Append(',');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_name_c2s"+" no handle ");
		}
    }

    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
    }

    public object Unmarshal(byte[] stream)
    {
        Data data = new Data();
		data.Unmarshal(new OctetsStream(new Octets(stream)));
        return data;
    }
	////////////////分割线//////////////////

}
}
