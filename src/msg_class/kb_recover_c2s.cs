/*
 * Defines message 9026, which carries a type byte and a state byte after an auth block obtained
 * for that id. The nested Data holds the fields and writes or reads them in one fixed order. The
 * outer component turns a Data into bytes through Marshal and rebuilds one from bytes through
 * Unmarshal. Process hands decoded objects to whatever listeners were registered.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	// 回复hp mp
	public class kb_recover_c2s: MonoBehaviour, IProtocol
	{
		public class Data : IMarshal
		{
			public ushort msgid = 9026;
			public http_auth auth;
			public byte type;
			public byte state;
			public Data()
			{
				msgid = 9026;
				// The auth is fetched from NetworkManager for this message id whenever a Data is
				// built, including the empty one that Unmarshal(byte[]) starts from.
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.type = 0;
				this.state = 0;
			}
			public Data(byte type,byte state)
			{
				msgid = 9026;
				this.auth = NetworkManager.instance.GetHttpAuth(msgid);
				this.type = type;
				this.state = state;
			}
			public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(type);
				os.Marshal(state);
				return os;
			}
			/// <summary>
			/// Reads the fields in exactly the order Marshal writes them. The auth object must
			/// already exist, because it is filled in place rather than created here.
			/// </summary>
			public OctetsStream Unmarshal(OctetsStream os)
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				type = os.Unmarshal_byte();
				state = os.Unmarshal_byte();
				return os;
			}
			public override string ToString()
	        {
	            StringBuilder sb = new StringBuilder();
	            sb.Append('(');
	            sb.Append(msgid).Append(',');
	            sb.Append(auth).Append(',');
	            sb.Append(type).Append(',');
	            sb.Append(state).Append(',');
				sb.Append(')');
	            return sb.ToString();
	        }
		}
	
		public static readonly ushort MSGID = 9026;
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
				NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_recover_c2s no handle ");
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
