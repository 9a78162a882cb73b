/*
 * Carries message 9029, a reply holding a single byte state, between raw bytes and registered
 * listeners. Marshal writes msgid then state, and Unmarshal reads them back in that order into a
 * new Data.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_gold_get_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public byte state;
	
			public Data()
			{
		 msgid= 9029;
				state = 0;
			}
	
			public Data(byte state)
			{
		 msgid= 9029;
				this.state = state;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(state);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				// state is one unsigned byte, so it ranges 0..255; the default constructor leaves
				// it at 0.
				state = os.Unmarshal_byte();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(state).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9029;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener( ProtocolDelegate p )
		{
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p )
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			// With no listener registered, the decoded reply is logged and dropped, so a handler
			// must be added through AddReciveListener before replies arrive.
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_gold_get_s2c no handle ");
				return;
			}
			onReciveEvent(data);
		}

		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data pdata = (Data)data;
			pdata.Marshal(os);
			return os.GetBytes();
		}

		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}
} // namespace msg_class
