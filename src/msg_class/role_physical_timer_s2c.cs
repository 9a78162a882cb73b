/*
 * Encodes and decodes message 517, which carries a start time as a ulong and a length as a uint,
 * and forwards decoded instances to registered listeners. On the wire the id comes first, then
 * starttime, then time_len.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_physical_timer_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 517; 
		public static ushort GetMsgId() { return MSGID; } 

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener( ProtocolDelegate p){
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p){
			onReciveEvent -= p;
		}

		public void Process( object data)
		{
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_physical_timer_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_physical_timer_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_physical_timer_s2c.Data data = new role_physical_timer_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_physical_timer_s2c                                                                                                                         	

			public ushort msgid;
			public ulong starttime;
			public uint time_len;

			/// <summary>
			/// Until Unmarshal fills the fields, a default instance prints "(517,0,0,)".
			/// </summary>
			public Data()
			{
				msgid = 517;
				starttime = 0;
				time_len = 0;
			}

			public Data( ulong starttime, uint time_len)
			{
				msgid = 517;
				this.starttime = starttime;
				this.time_len = time_len;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				// starttime must precede time_len, matching the read order in Unmarshal. Swapping
				// either side makes the reader take part of one value as the other.
				os.Marshal( starttime);
				os.Marshal( time_len);

				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();


				// The read widths must match the writer: a ulong here and a uint next, mirroring
				// the overloads Marshal picks for each field's type.
				starttime = os.Unmarshal_ulong();
				time_len = os.Unmarshal_uint();

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( starttime).Append(',');
				ret.Append( time_len).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
