/*
 * Defines message 9042, whose body carries only its ushort id and no other fields, so Unmarshal
 * yields a Data holding just that id. Process passes the decoded object to each registered
 * listener, or logs when none is registered.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	// 进入游戏存档
	public class kb_save_game_s2c: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9042;
			public Data()
			{
				msgid = 9042;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				return os;
			}
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// For a Data holding 9042 the result is (9042,), with the comma after the last field
			/// as in the other messages.
			/// </summary>
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9042;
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
		/// Listeners are called synchronously, one after another. If a listener throws, the
		/// exception propagates and later listeners are not called.
		/// </summary>
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_save_game_s2c no handle ");
			}
		}
		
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
