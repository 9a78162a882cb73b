/*
 * Encodes and decodes the request with message id 10, which carries an http_auth value and a list
 * of kv pairs. The nested Data holds the fields and writes or reads them in one fixed order on an
 * OctetsStream. The outer component wraps Data for IProtocol: it turns a Data into bytes, turns
 * bytes into a new Data, and passes received objects to listeners added through AddReciveListener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.Net.Sockets;


namespace msg_class
{
public class game_regist_clientlog_c2s : MonoBehaviour,IProtocol
{
	public static readonly UInt16 MSGID = 10;
	public static UInt16 GetMsgId()
	{
		return MSGID;
	}

	public class Data : IMarshal
	{
		public UInt16 msgid;
		public http_auth auth;
		public List<kv> info;

		public Data()
		{
			msgid = 10;
			// The auth value is fetched from the NetworkManager singleton using msgid, so msgid
			// must be set first. The singleton must also exist when a Data is built only for
			// decoding.
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			info = new List<kv>();
		}

		public Data(List<kv> info)
		{
			msgid = 10;
			auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
			this.info = info;
		}

		public OctetsStream Marshal(OctetsStream os)
		{
			os.Marshal(msgid);
			os.Marshal(auth);
			// The count is written as a UInt16 ahead of the elements so Unmarshal knows how many
			// to read. Above 65535 entries the cast drops the high bits.
			os.Marshal((UInt16)info.Count);
			foreach (var elem in info) {
				os.Marshal(elem);
			}
			return os;
		}

		public OctetsStream Unmarshal(OctetsStream os)
		{
			msgid = os.Unmarshal_ushort();
			auth.Unmarshal(os);
			for(int i = os.Unmarshal_ushort();i>0;i--)
			{
				kv t = new kv();
				t.Unmarshal(os);
				info.Add(t);
			}

			return os;
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			sb.Append('(');
			sb.Append(msgid).Append(',');
			sb.Append(auth).Append(',');
			sb.Append('[');
			foreach(var elem in info) {
				sb.Append(elem).Append(',');
			}
			sb.Append(']');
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
			NGUIDebug.Log("!!!!!!!!"+" error: s2c "+" msgname:game_regist_clientlog_c2s"+" no handle ");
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
