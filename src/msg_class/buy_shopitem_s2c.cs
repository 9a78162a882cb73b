/*
 * Decodes and encodes the server message that carries one shop item, and hands decoded messages to
 * subscribed handlers. Unmarshal(byte[]) builds a Data and reads the id, then the nested shopitem,
 * from the stream. Process passes the result to every listener added through AddReciveListener, or
 * logs an error when none is registered.
 */
namespace msg_class
{
	public class buy_shopitem_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		/// <summary>
		/// Wire payload. The field order in Marshal and Unmarshal must match: msgid first, then
		/// item.
		/// </summary>
		public class Data : IMarshal
		{
			public ushort msgid;
			/*道具信息*/
			public shopitem item;
			public Data()
			{
				msgid = MSGID;
				item = new shopitem();
			}
			
			public Data(shopitem item)
			{
				msgid = MSGID;
				this.item = item;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((IMarshal)(this.item));
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// Reads into the shopitem the default constructor already created, so item must
				// not be null before decoding.
				this.item.Unmarshal(os);
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append((this.item)).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x2d5;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:buy_shopitem_s2c no handle "});
			}
		}
		
		public byte[] Marshal(System.Object data) 
		{
			OctetsStream os = new OctetsStream();
			((Data)data).Marshal(os);
			return os.GetBytes();
		}
		
		public System.Object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}
	}
}
