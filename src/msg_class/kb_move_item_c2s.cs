/*
 * Builds message 9013, a request carrying an auth block, a 64-bit item id and a one-byte save
 * type, and converts it to and from bytes. Each Data constructor sets msgid first and then asks
 * the NetworkManager singleton for the auth block for that id. Marshal and Unmarshal handle msgid,
 * auth, itemid and savetype in the same order, so the byte layout stays symmetric.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_move_item_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public ulong itemid;
			public byte savetype;
	
			public Data()
			{
		 msgid= 9013;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				itemid = 0;
				savetype = 0;
			}
	
			public Data(ulong itemid, byte savetype)
			{
		 msgid= 9013;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.itemid = itemid;
				this.savetype = savetype;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(itemid);
				os.Marshal(savetype);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				// The id read from the stream replaces the 9013 set by the constructor.
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				itemid = os.Unmarshal_ulong();
				savetype = os.Unmarshal_byte();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(itemid).Append(',');
				sb.Append(savetype).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9013;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId()
		{
			return MSGID;
		}

		public void AddReciveListener( ProtocolDelegate p )
		{
			onReciveEvent += p;
		}

		/// <summary>
		/// Removing a delegate that was never added leaves the event unchanged.
		/// </summary>
		public void RemoveReciveListener( ProtocolDelegate p )
		{
			onReciveEvent -= p;
		}

		public void Process(object data)
		{
			if ( null == onReciveEvent )
			{
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_move_item_c2s no handle ");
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

		/// <summary>
		/// All fields are read through one OctetsStream, so each field starts where the previous
		/// one ended.
		/// </summary>
		public object Unmarshal(byte[] stream)
		{
			Data data = new Data();
			data.Unmarshal(new OctetsStream(new Octets(stream)));
			return data;
		}

	}
} // namespace msg_class
