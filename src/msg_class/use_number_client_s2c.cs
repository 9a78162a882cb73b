/*
 * Defines reply 944, which carries only msgid and a state byte. Process forwards the object it
 * receives to subscribers, or logs the missing handler, and Marshal and Unmarshal write and read
 * msgid and then state.
 */
using UnityEngine;

namespace msg_class
{
	public class use_number_client_s2c : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 944;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId ()
		{
			return MSGID;
		}
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;			
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;	
		}
		public  void Process (System.Object data)
		{
			if (null != onReciveEvent)
				onReciveEvent (data);
			else
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_number_client_s2c no handle "});				
		}
		public byte[] Marshal (System.Object data)
		{
			OctetsStream stream = new OctetsStream ();
			(data as Data).Marshal (stream);
			return stream.GetBytes ();
		}

		public System.Object Unmarshal (byte[] stream)
		{
			Data data = new Data ();
			data.Unmarshal (new OctetsStream (new Octets (stream)));
			return data;			
		}
		public class Data : IMarshal
		{
			public ushort msgid;//协议号
			public byte state;//1表示兑换成功
		
			public Data ()
			{
				msgid = 944;
				state = 0;
			}

			public Data (byte state)
			{
				msgid = 944;
				this.state = state;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (state);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				// state is read as an unsigned byte; Data(1) marshals as 944 followed by 1 and
				// prints as "(944,1,)".
				state = os.Unmarshal_byte ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (state).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
