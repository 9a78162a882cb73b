/*
 * Defines the reply message with id 766, which carries only a ushort nexttime after its id, and
 * the IProtocol wrapper that encodes, decodes and dispatches it. Process hands each decoded Data
 * to every registered listener and logs when none are attached. Data has no auth field, so it can
 * be built without NetworkManager.
 */
using System.Net.Sockets;
using UnityEngine;
using System.Text;
using msg_class;
namespace msg_class
{
	public class gm_mail_s2c : MonoBehaviour, IProtocol
	{

		public static readonly ushort MSGID = 766;

		public class Data : IMarshal
		{
			public ushort msgid;
			public ushort nexttime;
			public Data()
			{
				msgid = 766;
				nexttime = 0;
			}
			public Data(ushort nexttime)
			{
				msgid = 766;
				this.nexttime = nexttime;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(nexttime);
				return os;
			}
			/// <summary>
			/// Reads msgid then nexttime, the order Marshal writes them. nexttime is a ushort, so
			/// it ranges from 0 to 65535.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				nexttime = os.Unmarshal_ushort();
				return os;
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(nexttime).Append(',');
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
		/// Listeners run in the order they were added, per multicast delegate rules.
		/// </summary>
		public void Process(object data)
		{
			if (null != onReciveEvent)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:gm_mail_s2c no handle ");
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
