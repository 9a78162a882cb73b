/*
 * Carries message 9031, a reply with a byte state and a 16-bit drop count, between bytes and
 * listeners. Unmarshal(byte[]) decodes into a new Data, reading msgid, state and dropnum in the
 * order Marshal writes them. Process passes the result to each registered listener, or logs when
 * there are none.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_kill_npc_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public byte state;
			public ushort dropnum;
	
			public Data()
			{
		 msgid= 9031;
				state = 0;
				dropnum = 0;
			}
	
			public Data(byte state, ushort dropnum)
			{
		 msgid= 9031;
				this.state = state;
				this.dropnum = dropnum;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(state);
				os.Marshal(dropnum);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				state = os.Unmarshal_byte();
				// dropnum is read as an unsigned 16-bit value, so it ranges 0..65535.
				dropnum = os.Unmarshal_ushort();
				return os;
			}
	
			public override string ToString()
			{
				// State 1 with 4 drops prints as (9031,1,4,).
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(state).Append(',');
				sb.Append(dropnum).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9031;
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
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_kill_npc_s2c no handle ");
				return;
			}
			onReciveEvent(data);
		}

		/// <summary>
		/// The argument must be a Data of this class; any other object makes the cast throw
		/// InvalidCastException.
		/// </summary>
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
