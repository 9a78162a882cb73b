/*
 * Defines request 943, which carries an auth block, a role ID, a code string and a state byte.
 * Both Data constructors get the auth block from NetworkManager.instance for msgid 943. Marshal
 * and Unmarshal move the fields in the order msgid, auth, roleid, number, state.
 */
using UnityEngine;

namespace msg_class
{
	public class use_number_client_c2s : MonoBehaviour, IProtocol
	{
		public readonly static ushort MSGID = 943;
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
				NGUIDebug.Log (new object[]{"!!!!!!!! error: s2c " + " msgname:use_number_client_c2s no handle "});				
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
			public ulong roleid;//角色id
			public string number;//兑换码
			public byte state;//0表示使用兑换码,1表示兑换码已经被兑换
		
			public Data ()
			{
				msgid = 943;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				roleid = 0;
				number = string.Empty;
				state = 0;
			}

			/// <summary>
			/// The caller sets state directly here; the parameterless constructor leaves it at 0.
			/// </summary>
			public Data (ulong roleid, string number, byte state)
			{
				msgid = 943;
				auth = NetworkManager.instance.GetHttpAuth (msgid);
				this.roleid = roleid;
				this.number = number;
				this.state = state;
			}

			public OctetsStream Marshal (OctetsStream os)
			{
				os.Marshal (msgid);
				os.Marshal (auth);
				os.Marshal (roleid);
				os.Marshal (number);
				os.Marshal (state);
				return os;			
			}

			public OctetsStream Unmarshal (OctetsStream os)
			{
				msgid = os.Unmarshal_ushort ();
				// auth is read before roleid because Marshal writes it second; any field added
				// here must take the same position in both methods.
				auth.Unmarshal (os);
				roleid = os.Unmarshal_ulong ();
				number = os.Unmarshal_string ();
				state = os.Unmarshal_byte ();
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
				sb.Append (state).Append (',');
				sb.Append (')');
				return sb.ToString ();				
			}			
		}
	}
}
