/*
 * Encodes and decodes the request with message id 664, which carries nothing beyond the id and an
 * http_auth value. Data writes and reads those two fields in a fixed order on an OctetsStream. The
 * outer IProtocol component wraps it: it produces bytes from a Data and a new Data from bytes, and
 * forwards received objects to listeners.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_chat_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 664;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;

		public Data() {
			msgid = 664;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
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
    /// Runs every listener attached through AddReciveListener. When none is attached, the object is
    /// dropped and only a log line is written.
    /// </summary>
    public void Process(object data)
    {
        if (onReciveEvent != null)
        {
            onReciveEvent(data);
        }
		else
		{
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_chat_c2s"+" no handle ");
		}
    }

    public byte[] Marshal(object data)
    {
        OctetsStream os = new OctetsStream();
		((Data)data).Marshal(os);
		return os.GetBytes();
    }

    /// <summary>
    /// Needs NetworkManager to be ready, because the Data constructor fetches an auth value before
    /// decoding.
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
