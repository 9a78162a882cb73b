/*
 * Defines reply 942, which holds a returned string number and a state byte, with no auth block.
 * Marshal writes msgid, number and state, and Unmarshal reads them in the same order. Process
 * passes the object it receives to every subscriber, or logs when there is none.
 */
using UnityEngine;

namespace msg_class
{
	public class use_number_center_s2c : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 942;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_number_center_s2c no handle "});				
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
			public string number;//返回的编码
			public byte state;//1表示该编码可以使用
		
			public Data ()
			{
				msgid = 942;
				number = string.Empty;
				state = 0;
			}

			public Data (string number, byte state)
			{
				msgid = 942;
				this.number = number;
				this.state = state;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (number);
				os.Marshal (state);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				number = os.Unmarshal_string ();
				// The field comment gives a meaning only to a state of 1; a Data built without
				// arguments carries the default 0.
				state = os.Unmarshal_byte ();
				return os;			
			}

			/// <summary>
			/// Example: Data("A1", 1) prints as "(942,A1,1,)".
			/// </summary>
			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (number).Append (',');
				sb.Append (state).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
