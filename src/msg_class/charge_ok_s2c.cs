/*
 * Encodes and decodes the server message sent after a charge, which carries the charge id, the
 * amount and the monthly totals, and routes decoded messages to registered handlers.
 * Unmarshal(byte[]) fills a fresh Data from the bytes. Process invokes the onReciveEvent delegates
 * with it, or logs an error if no handler is attached.
 */
namespace msg_class
{
	public class charge_ok_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 首次成功充值是否发放物品 */
			public byte first_charge_reward;
			/* 充值唯一id */
			public ushort chargeid;
			/* 充值数量 */
			public ushort num;
			/* 累充月卡是否已发放的天数 */
			public uint monthdays;
			/* 是否领取当月累充奖励 0:未领取 1:已领取 */
			public byte monthreward;
			public Data()
			{
				msgid = MSGID;
				first_charge_reward = 0;
				chargeid = 0;
				num = 0;
				monthdays = 0;
				monthreward = 0;
			}
			
			public Data(byte first_charge_reward,ushort chargeid,ushort num,uint monthdays,byte monthreward)
			{
				msgid = MSGID;
				this.first_charge_reward = first_charge_reward;
				this.chargeid = chargeid;
				this.num = num;
				this.monthdays = monthdays;
				this.monthreward = monthreward;
			}
			
			/// <summary>
			/// Writes msgid, then the five fields in declaration order. Unmarshal reads them in the
			/// same order with the same types, so adding or reordering a field must change both
			/// methods together.
			/// </summary>
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(first_charge_reward);
				os.Marshal(chargeid);
				os.Marshal(num);
				os.Marshal(monthdays);
				os.Marshal(monthreward);
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				first_charge_reward = os.Unmarshal_byte();
				chargeid = os.Unmarshal_ushort();
				num = os.Unmarshal_ushort();
				monthdays = os.Unmarshal_uint();
				monthreward = os.Unmarshal_byte();
				return os;
			}
			
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(first_charge_reward).Append(',');
				sb.Append(chargeid).Append(',');
				sb.Append(num).Append(',');
				sb.Append(monthdays).Append(',');
				sb.Append(monthreward).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		/// <summary>
		/// Each Data constructor copies this id into msgid, so it is the first value Marshal
		/// writes.
		/// </summary>
		public static readonly ushort MSGID = 0x2d7;
		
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
		
		/// <summary>
		/// Every subscribed delegate runs in the order it was added, and a handler added twice runs
		/// twice.
		/// </summary>
		public void Process(System.Object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:charge_ok_s2c no handle "});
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
