/*
 * Defines protocol 607, a server-to-client message whose body is only the message id, so its
 * arrival is the whole signal. Data writes and reads just that id, and the outer class converts it
 * to and from bytes and hands decoded messages to subscribed listeners.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class up_genius_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 607;

		public class Data : IMarshal
		{
			public ushort msgid;

			public Data()
			{
				this.msgid = MSGID;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				return os;
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}

		public static ushort GetMsgId()
		{
			return MSGID;
		}

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		
		/// <summary>
		/// With no subscriber, the notice is dropped after a debug log entry.
		/// </summary>
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:up_genius_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data msg = (Data)data;
			msg.Marshal(os);
			return os.GetBytes();
		}

		/// <summary>
		/// Decoding overwrites msgid with whatever value was read from the stream.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			OctetsStream os = new OctetsStream(new Octets(stream));
			msg.Unmarshal(os);
			return msg;
		}
	}
}
