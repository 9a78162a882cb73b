/*
 * Defines protocol 99, a server-to-client message whose body is a list of kv entries. Data writes
 * the message id, a ushort count and then each kv, and reads them back in the same order. The
 * outer class converts to and from byte arrays and passes decoded messages to subscribed
 * listeners.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class to_lua_message_s2c : MonoBehaviour, IProtocol
	{
		public static readonly ushort MSGID = 99;

		public class Data : IMarshal
		{
			public ushort msgid;
			public List<kv> values;

			public Data()
			{
				this.msgid = MSGID;
				this.values = new List<kv>();
			}

			public Data(List<kv> values)
			{
				this.msgid = MSGID;
				this.values = values;
			}

			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(this.msgid);
				// A list of three kv entries is written as count 3 followed by three marshalled kv
				// values; the ushort count can express at most 65535 entries.
				os.Marshal((ushort)this.values.Count);
				foreach (kv _e in values) {
				os.Marshal(_e);
				}
				return os;
			}

			public OctetsStream Unmarshal(OctetsStream os)
			{
				this.msgid = os.Unmarshal_ushort();
				// Entries are appended to values, so decoding relies on the list being empty
				// beforehand, as it is for a Data built by the parameterless constructor.
				for (int i = os.Unmarshal_ushort(); i > 0; --i) {
				kv _e = new kv();
				_e.Unmarshal(os);
				this.values.Add(_e);
				}
				return os;
			}

			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(this.msgid).Append(',');
				sb.Append('[');
				foreach (kv _e in values){
				sb.Append(_e).Append(',');
				}
				sb.Append(']');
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
		
		public void Process(object data)
		{
			if (onReciveEvent != null)
				onReciveEvent(data);
			else
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:to_lua_message_s2c no handle ");
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data msg = (Data)data;
			msg.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data msg = new Data();
			OctetsStream os = new OctetsStream(new Octets(stream));
			msg.Unmarshal(os);
			return msg;
		}
	}
}
