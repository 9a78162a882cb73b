/*
 * Defines message 9027, which has the same type and state bytes as 9026 but no auth block, so its
 * body is the id followed by two single bytes. Received bytes go through Unmarshal into a fresh
 * Data. Process passes that object to each registered listener, or logs that nothing handles it.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	// 回复hp mp
	public class kb_recover_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9027;
			public byte type;
			public byte state;
			public Data()
			{
				msgid = 9027;
				this.type = 0;
				this.state = 0;
			}
			public Data(byte type,byte state)
			{
				msgid = 9027;
				this.type = type;
				this.state = state;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(type);
				os.Marshal(state);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				type = os.Unmarshal_byte();
				state = os.Unmarshal_byte();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(type).Append(',');
	            sb.Append(state).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9027;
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
		/// Invokes every delegate added through AddReciveListener, in the order they were added. A
		/// delegate added twice runs twice, and with none registered the message is only logged.
		/// </summary>
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_recover_s2c no handle ");
			}
		}
		
		/// <summary>
		/// The cast throws InvalidCastException if data is not this class's Data, so callers must
		/// pass the matching nested type.
		/// </summary>
		public byte[] Marshal(object data)
		{
			OctetsStream os = new OctetsStream();
			Data typedData = (Data)data;
			typedData.Marshal(os);
			return os.GetBytes();
		}
		
		public object Unmarshal(byte[] stream)
		{
			Data objData = new Data();
			objData.Unmarshal( new OctetsStream( new Octets(stream) ));
			return objData;
		}
	}
}
