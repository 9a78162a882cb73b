/*
 * Encodes and decodes the request with message id 734, which carries an http_auth value and a
 * UInt16 chargeid. Data writes msgid, auth and chargeid in that order, and Unmarshal reads them
 * back the same way. The outer IProtocol component turns a Data into bytes and bytes into a new
 * Data, and passes received objects to listeners.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_monthcard_reward_c2s : MonoBehaviour,IProtocol
{
	/// <summary>
	/// The literal 734 is repeated in both Data constructors, and those literals are what Marshal
	/// sends, so all three must change together.
	/// </summary>
	public static readonly UInt16 MSGID = 734;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public UInt16 chargeid;

		public Data() {
			msgid = 734;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			chargeid = 0;
		}

		public Data(UInt16 chargeid) {
			msgid = 734;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.chargeid = chargeid;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(auth);
			os.Marshal(chargeid);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			// Read with Unmarshal_ushort to match the UInt16 that Marshal writes; changing the
			// field's type means changing both sides.
			chargeid = os.Unmarshal_ushort();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append(chargeid).Append(',');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_monthcard_reward_c2s"+" no handle ");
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
