/*
 * Defines request 941, which carries an auth block, the sender's role ID and a string number. Data
 * is serialized in the order msgid, auth, roleid, number, and Unmarshal reads the fields back in
 * the same order. Strings go through OctetsStream's own string encoding.
 */
using UnityEngine;

namespace msg_class
{
	public class use_number_center_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 941;
		private event ProtocolDelegate onReciveEvent;
		public static ushort GetMsgId ()
		{
			return MSGID;
		}
		public void AddReciveListener (ProtocolDelegate p)
		{
			onReciveEvent += p;			
		}
		
		public void RemoveReciveListener (ProtocolDelegate p)
		{
			onReciveEvent -= p;	
		}
		public  void Process (System.Object data)
		{
			if (null != onReciveEvent)
				onReciveEvent (data);
			else
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_number_center_c2s no handle "});				
		}
		public byte[] Marshal (System.Object data)
		{
			OctetsStream stream = new OctetsStream ();
			(data as Data).Marshal (stream);
			return stream.GetBytes ();
		}

		public System.Object Unmarshal (byte[] stream)
		{
			Data data = new Data ();
			data.Unmarshal (new OctetsStream (new Octets (stream)));
			return data;			
		}
		public class Data : IMarshal
		{
			public ushort msgid;//协议号
			public http_auth auth;//auth请求方的校验
		
			public ulong roleid;//客户端自己的角色id
			public string number;//查询的编号
		
			public Data ()
			{
				msgid = 941;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				roleid = 0;
				// number starts as string.Empty rather than null, so Marshal and ToString get a
				// non-null string from a default Data.
				number = string.Empty;
			}

			/// <summary>
			/// Auth is fetched again for every constructed Data, so each instance carries the block
			/// that NetworkManager returns at construction time.
			/// </summary>
			public Data (ulong roleid, string number)
			{
				msgid = 941;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.roleid = roleid;
				this.number = number;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (roleid);
				os.Marshal (number);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				auth.Unmarshal (os);
				roleid = os.Unmarshal_ulong ();
				number = os.Unmarshal_string ();
				return os;			
			}

			public override System.String ToString ()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder ();
				sb.Append ('(');
				sb.Append (msgid).Append (',');
				sb.Append (auth).Append (',');
				sb.Append (roleid).Append (',');
				sb.Append (number).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
