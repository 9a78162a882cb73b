/*
 * Encodes and decodes the reply with message id 735, which carries two UInt16 values, gold and
 * result, and no http_auth. Data writes msgid, gold and result in that order and reads them back
 * the same way. The outer IProtocol component converts between Data and bytes and passes decoded
 * replies to listeners registered through AddReciveListener.
 */
using System;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class get_monthcard_reward_s2c : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 735;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public UInt16 gold;
		public UInt16 result;

		/// <summary>
		/// Needs no NetworkManager lookup because this message has no auth field, so a Data can be
		/// built without that singleton.
		/// </summary>
		public Data() {
			msgid = 735;
			gold = 0;
			result = 0;
		}

		public Data(UInt16 gold,UInt16 result) {
			msgid = 735;
			this.gold = gold;
			this.result = result;
		}

		public OctetsStream Marshal(OctetsStream os) {
			os.Marshal(msgid);
			os.Marshal(gold);
			os.Marshal(result);
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os) {
			msgid = os.Unmarshal_ushort();
			gold = os.Unmarshal_ushort();
			result = os.Unmarshal_ushort();
			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(gold).Append(',');
			// With gold 5 and result 1 the output is (735,5,1,), including the comma after the
			// last field.
			sb.Append(result).Append(',');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:get_monthcard_reward_s2c"+" no handle ");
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
