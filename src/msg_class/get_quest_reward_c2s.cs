/*
 * Encodes and decodes the request with message id 683, which carries an http_auth value and an
 * Int32 questid. Data writes msgid, auth and questid in that order and reads them back the same
 * way. The outer IProtocol component produces bytes from a Data and a new Data from bytes, and
 * forwards received objects to listeners.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_quest_reward_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 683;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public Int32 questid;

		public Data() {
			msgid = 683;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			questid = 0;
		}

		public Data(Int32 questid) {
			msgid = 683;
			// The auth lookup uses msgid, so the id must be assigned before it, as both
			// constructors do.
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.questid = questid;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(questid);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			questid = os.Unmarshal_int();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(questid).Append(',');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_quest_reward_c2s"+" no handle ");
		}
    }

    /// <summary>
    /// The argument must be a get_quest_reward_c2s.Data. Any other type makes the cast throw
    /// InvalidCastException, and null makes the Marshal call throw NullReferenceException.
    /// </summary>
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
