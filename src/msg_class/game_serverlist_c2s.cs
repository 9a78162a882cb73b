/*
 * Encodes and decodes the request with message id 3, whose body after the id and http_auth value
 * is a single client IP string. Data fixes the wire order as msgid, auth, clientip, and its
 * Unmarshal must read in that same order. The outer IProtocol component turns a Data into bytes
 * and bytes into a fresh Data, and forwards decoded objects to its listeners, logging when there
 * are none.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class game_serverlist_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 3;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public String clientip;

		public Data() {
			msgid = 3;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			// Starts as an empty string, not null, until the caller or Unmarshal fills it.
			clientip = String.Empty;
		}

		public Data(String clientip) {
			msgid = 3;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.clientip = clientip;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(clientip);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			clientip = os.Unmarshal_string();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(clientip).Append(',');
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

    /// <summary>
    /// Invokes every registered listener with the decoded object; with none attached it only writes
    /// a log line through NGUIDebug.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
		else
		{
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:game_serverlist_c2s"+" no handle ");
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
