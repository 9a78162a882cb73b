/*
 * Decodes the server's daily update of active VIP effects, a counted list of vipeffectinfo
 * records, and passes it to subscribed handlers. Unmarshal reads a ushort count and then that many
 * records, each decoded by its own Unmarshal. Marshal writes the count from effectlist.Count,
 * followed by every record.
 */
namespace msg_class
{
	public class dayupdate_vip_s2c : UnityEngine.MonoBehaviour , IProtocol
	{
		
		public class Data : IMarshal
		{
			public ushort msgid;
			/* 生效vip列表 */
			public System.Collections.Generic.List<vipeffectinfo> effectlist;
			public Data()
			{
				msgid = MSGID;
				effectlist = new System.Collections.Generic.List<vipeffectinfo>();
			}
			
			public Data(System.Collections.Generic.List<vipeffectinfo> effectlist)
			{
				msgid = MSGID;
				this.effectlist = effectlist;
			}
			
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal((ushort) effectlist.Count);
				foreach(vipeffectinfo _v0 in effectlist)
				{
					os.Marshal((IMarshal)(_v0));
				}
				return os;
			}
			
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				// A count of 0 leaves effectlist as the default constructor made it, empty.
				// Records are appended after any the list already holds.
				for(int _v0 = os.Unmarshal_ushort();_v0 > 0;_v0--)
				{
					vipeffectinfo v;
					v = new vipeffectinfo();
					v.Unmarshal(os);
					effectlist.Add(v);
				}
				return os;
			}
			
			/// <summary>
			/// Lists the records inside brackets, each followed by a comma: two records A and B
			/// give "(msgid,[A,B,])", with the numeric msgid in place of that word.
			/// </summary>
			override public string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append('[');
				foreach(vipeffectinfo _v0 in effectlist)
				{
					sb.Append(_v0).Append(',');
				}
				sb.Append(']');
				sb.Append(')');
				return sb.ToString();
			}
		}
		
		public static readonly ushort MSGID = 0x2e8;
		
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
				NGUIDebug.Log(new object[]{"!!!!!!!! error: s2c  msgname:dayupdate_vip_s2c no handle "});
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
