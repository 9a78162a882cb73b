/*
 * Defines the reply message with id 108, which carries a uint servertime after its id, and the
 * IProtocol wrapper that encodes, decodes and dispatches it. Unmarshal(byte[]) builds an empty
 * Data and fills both fields from the bytes, and Process forwards the result to every registered
 * listener. Data has no auth, so decoding does not touch NetworkManager.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class heart_beat_s2c : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 108;

		public class Data : IMarshal
		{
			public ushort msgid;
			public uint servertime;
			public Data()
			{
				msgid = 108;
				servertime = 0;
			}
			public Data(uint servertime)
			{
				msgid = 108;
				this.servertime = servertime;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(servertime);
				return os;
			}
			/// <summary>
			/// Reads msgid as a ushort and servertime as a uint, in the order Marshal writes them.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				servertime = os.Unmarshal_uint();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(servertime).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		/// <summary>
		/// With no listener attached, the reply is only logged and its data goes unused.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:heart_beat_s2c no handle ");
			}
		}
		public byte[] Marshal(object data)
		{
			OctetsStream _os_ = new OctetsStream();
			((Data)data).Marshal(_os_);
			return _os_.GetBytes();
		}
		public object Unmarshal(byte[] stream)
		{
			Data pdata = new Data();
			pdata.Unmarshal(new OctetsStream(new Octets(stream)));
			return pdata;
		}
	}
}
