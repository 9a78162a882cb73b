/*
 * Decodes the server notice that an item was deleted, which gives its bag slot as an int and its
 * item id as a long. It forwards the decoded Data to registered handlers, or logs an error when
 * none exist.
 */
namespace msg_class
{
	public class delete_item_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/*道具物品在背包中的位置*/
			public int slot;
			/*删除道具的ID*/
			public long itemid;
			public Data()
			{
				msgid = MSGID;
				slot = 0;
				itemid = 0;
			}
			
			public Data(int slot,long itemid)
			{
				msgid = MSGID;
				this.slot = slot;
				this.itemid = itemid;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(slot);
				os.Marshal(itemid);
				return os;
			}
			
			/// <summary>
			/// Reads msgid, slot and itemid in the order Marshal writes them. Slot is an int and
			/// itemid a long, so swapping their order would misread both.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				slot = os.Unmarshal_int();
				itemid = os.Unmarshal_long();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(slot).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x24b;
		
		public static ushort GetMsgId() { return MSGID;}
		
		
		private event ProtocolDelegate onReciveEvent;
		
		public void AddReciveListener(ProtocolDelegate p)
		{
			onReciveEvent += p;
		}
		
		public void RemoveReciveListener(ProtocolDelegate p)
		{
			onReciveEvent -= p;
		}
		
		public void Process(System.Object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:delete_item_s2c no handle "});
			}
		}
		
		public byte[] Marshal(System.Object data) 
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		
		/// <summary>
		/// Creates a Data with slot and itemid at 0, then replaces them with the decoded values.
		/// </summary>
		public System.Object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
