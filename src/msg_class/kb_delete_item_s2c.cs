/*
 * Defines message 9038, which carries one 64-bit item id, and moves it between raw bytes and
 * listeners. Unmarshal(byte[]) wraps the bytes in an OctetsStream and fills a fresh Data, reading
 * fields in the same order Data.Marshal writes them. Process then hands the decoded object to
 * every registered listener.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_delete_item_s2c : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public ulong itemid;
	
			public Data()
			{
		 msgid= 9038;
				itemid = 0;
			}
	
			public Data(ulong itemid)
			{
		 msgid= 9038;
				this.itemid = itemid;
			}
	
			/// <summary>
			/// Writes msgid before itemid; Unmarshal must read in this exact order or every later
			/// field shifts.
			/// </summary>
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(itemid);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				itemid = os.Unmarshal_ulong();
				return os;
			}
	
			/// <summary>
			/// Every field gets a trailing comma, so item id 5 prints as (9038,5,).
			/// </summary>
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9038;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_delete_item_s2c no handle ");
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
