/*
 * Encodes message 9036, which sends a hero id, an hp value and an item id, all as ushorts, after
 * the auth block for that id. Data orders the fields. The outer component converts between Data
 * and byte arrays and forwards decoded objects to listeners through Process.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	//玩家在战斗，购买重生
	public class kb_resurgence_buy_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9036;
			public http_auth auth;
			public ushort heroid;								//英雄id
			/// <summary>
			/// Ranges from 0 to 65535. A caller that casts a larger int wraps it, so 70000 would be
			/// sent as 4464.
			/// </summary>
			public ushort hp;
			public ushort itemid;
			public Data()
			{
				msgid = 9036;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.heroid = 0;
				this.hp = 0;
				this.itemid = 0;
			}
			public Data(ushort heroid,ushort hp,ushort itemid)
			{
				msgid = 9036;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.heroid = heroid;
				this.hp = hp;
				this.itemid = itemid;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(heroid);
				os.Marshal(hp);
				os.Marshal(itemid);
				return os;
			}
			/// <summary>
			/// The order here mirrors Marshal field for field. Swapping heroid and itemid on one
			/// side only would silently exchange them, since both are ushorts of the same width.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				heroid = os.Unmarshal_ushort();
				hp = os.Unmarshal_ushort();
				itemid = os.Unmarshal_ushort();
				return os;
			}
			/// <summary>
			/// The output ends with a comma before the closing parenthesis, for example
			/// (9036,&lt;auth&gt;,3,100,12,), with the auth shown by its own ToString.
			/// </summary>
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(heroid).Append(',');
	            sb.Append(hp).Append(',');
	            sb.Append(itemid).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9036;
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
	
		public void Process(object data)
		{
			if(onReciveEvent != null)
			{
				onReciveEvent(data);
			}
			else
			{
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_resurgence_buy_c2s no handle ");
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
