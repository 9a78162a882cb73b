/*
 * Builds message 9028, a request holding an auth block and a 32-bit item id, and converts it to
 * and from bytes. Both Data constructors fetch the auth block from the NetworkManager singleton,
 * keyed by the message id. That singleton must therefore exist before any Data is created,
 * including the one Unmarshal(byte[]) creates internally. Fields go out as msgid, auth, itemid and
 * are read back in that order.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_gold_get_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public uint itemid;
	
			public Data()
			{
		 msgid= 9028;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				itemid = 0;
			}
	
			public Data(uint itemid)
			{
		 msgid= 9028;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.itemid = itemid;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(itemid);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				// Decodes into the auth object the constructor already obtained; the field itself
				// is not reassigned.
				auth.Unmarshal(os);
				itemid = os.Unmarshal_uint();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				// auth is appended through its own ToString.
				sb.Append(auth).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9028;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_gold_get_c2s no handle ");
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
