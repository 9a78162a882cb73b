/*
 * Defines message 9014, whose Data holds only the message id, so its encoded form is just that id.
 * Marshal(object) wraps Data.Marshal in a fresh OctetsStream and returns its bytes, and
 * Unmarshal(byte[]) reverses that. Process hands the decoded object to listeners registered
 * through AddReciveListener.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_move_item_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
	
			public Data()
			{
		 msgid= 9014;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				return os;
			}
	
			/// <summary>
			/// With only msgid, the output is (9014,).
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		/// <summary>
		/// Repeats the value the constructor puts in msgid; GetMsgId returns this static copy
		/// without needing an instance.
		/// </summary>
		public static readonly ushort MSGID = 9014;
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

		/// <summary>
		/// Without listeners, the message is logged and discarded.
		/// </summary>
		public void Process(object data)
		{
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_move_item_s2c no handle ");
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
