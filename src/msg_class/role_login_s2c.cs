/*
 * Encodes and decodes message 501, a login reply carrying a role id, a login time, a signed result
 * code and an account string, and passes decoded replies to registered listeners. The byte layout
 * is the ushort id followed by the four fields in declaration order. Marshal and Unmarshal must
 * stay in step, because any reordering shifts every later read.
 */
using System.Text;
using UnityEngine;

namespace msg_class{
	public class role_login_s2c: MonoBehaviour, IProtocol 
	{
		public static readonly ushort MSGID = 501; 
		public static ushort GetMsgId() { return MSGID; } 

		private event ProtocolDelegate onReciveEvent;

		public void AddReciveListener( ProtocolDelegate p){
			onReciveEvent += p;
		}

		public void RemoveReciveListener( ProtocolDelegate p){
			onReciveEvent -= p;
		}

		public void Process( object data)
		{
			if( onReciveEvent != null )
				onReciveEvent(data);
			else
				NGUIDebug.Log(("!!!!!!!! error: s2c "+" msgname:"+"role_login_s2c"+" no handle "));
		}

		public byte[] Marshal( object data)
		{
			OctetsStream os = new OctetsStream();
			((role_login_s2c.Data)data).Marshal( os);
			return os.GetBytes();
		}

		public object Unmarshal( byte[] stream)
		{
			role_login_s2c.Data data = new role_login_s2c.Data();
			data.Unmarshal( new OctetsStream( new Octets( stream)));
			return data;
		}

		public class Data:IMarshal
		{
			//role_login_s2c                                                                                                                         	

			public ushort msgid;
			public ulong roleid;
			public ulong logintime;
			public short loginresult;
			public string newaccount;

			public Data()
			{
				msgid = 501;
				roleid = 0;
				logintime = 0;
				loginresult = 0;
				newaccount = string.Empty;
			}

			/// <summary>
			/// The id is fixed at 501 here; only the four payload fields come from the caller.
			/// </summary>
			public Data( ulong roleid, ulong logintime, short loginresult, string newaccount)
			{
				msgid = 501;
				this.roleid = roleid;
				this.logintime = logintime;
				this.loginresult = loginresult;
				this.newaccount = newaccount;
			}

			public OctetsStream Marshal( OctetsStream os)
			{
				os.Marshal( msgid);


				os.Marshal( roleid);
				os.Marshal( logintime);
				os.Marshal( loginresult);
				os.Marshal( newaccount);


				return os;
			}

			public OctetsStream Unmarshal(  OctetsStream os)
			{
				// msgid is overwritten with whatever the stream holds, so an id other than 501 is
				// kept as read and not rejected.
				msgid = os.Unmarshal_ushort();

				roleid = os.Unmarshal_ulong();
				logintime = os.Unmarshal_ulong();
				loginresult = os.Unmarshal_short();
				newaccount = os.Unmarshal_string();

				return os;
			}

			public override string ToString()
			{
				StringBuilder ret = new StringBuilder();
				ret.Append( '(');
				ret.Append( msgid).Append(',');
				ret.Append( roleid).Append(',');
				ret.Append( logintime).Append(',');
				ret.Append( loginresult).Append(',');
				// Even the last field gets a comma. For example, role 7 with time 0, result 0 and
				// an empty account prints "(501,7,0,0,,)".
				ret.Append( newaccount).Append(',');
				ret.Append( ')');
				return ret.ToString();
			}
		}

	};
}
