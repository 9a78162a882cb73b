/*
 * Builds message 9011, a request carrying an auth block, a signed 64-bit role id, an item
 * prototype, a save type and a count, and converts it to and from bytes. Each constructor looks up
 * the auth block from the NetworkManager singleton using msgid, so that singleton must be
 * reachable whenever a Data is created. Fields are written and read as msgid, auth, roleid,
 * itemproto, savetype, num, and both Marshal methods depend on this order.
 */
using System.Text;
using UnityEngine;

namespace msg_class
{
	public class kb_obtain_item_c2s : MonoBehaviour,IProtocol
	{

	 public class Data : IMarshal
		{
			public ushort msgid;
			public http_auth auth;
			public long roleid;
			public ushort itemproto;
			public byte savetype;
			public ushort num;
	
			public Data()
			{
		 msgid= 9011;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				roleid = 0;
				itemproto = 0;
				savetype = 0;
				num = 0;
			}
	
			public Data(long roleid, ushort itemproto, byte savetype, ushort num)
			{
		 msgid= 9011;
		 auth = Singleton<NetworkManager>.instance.GetHttpAuth(msgid);
				this.roleid = roleid;
				this.itemproto = itemproto;
				this.savetype = savetype;
				this.num = num;
			}
	
			public OctetsStream Marshal( OctetsStream os )
			{
				os.Marshal(msgid);
				os.Marshal(auth);
				os.Marshal(roleid);
				os.Marshal(itemproto);
				os.Marshal(savetype);
				os.Marshal(num);
				return os;
			}
	
			public OctetsStream Unmarshal( OctetsStream os )
			{
				msgid = os.Unmarshal_ushort();
				auth.Unmarshal(os);
				// roleid is signed, so it is read with Unmarshal_long, while the item ids in the
				// other messages use the unsigned reads.
				roleid = os.Unmarshal_long();
				itemproto = os.Unmarshal_ushort();
				savetype = os.Unmarshal_byte();
				// num is the last field and is unsigned 16-bit, so it ranges 0..65535.
				num = os.Unmarshal_ushort();
				return os;
			}
	
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
				sb.Append('(');
				sb.Append(msgid).Append(',');
				sb.Append(auth).Append(',');
				sb.Append(roleid).Append(',');
				sb.Append(itemproto).Append(',');
				sb.Append(savetype).Append(',');
				sb.Append(num).Append(',');
				sb.Append(')');
				return sb.ToString();
			}
		} // class Data

		public static readonly ushort MSGID = 9011;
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
			NGUIDebug.Log("!!!!!!!! error: s2c  msgname:kb_obtain_item_c2s no handle ");
				return;
			}
			onReciveEvent(data);
		}

		/// <summary>
		/// A fresh stream per call means each byte array holds exactly one message.
		/// </summary>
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
