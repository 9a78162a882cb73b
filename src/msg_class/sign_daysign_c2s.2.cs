/*
 * Request message whose serialized form is just the http_auth block, written by Marshal and read
 * into a fresh http_auth by Unmarshal; msgid is not written.
 */
namespace msg_class
{
	using System;
	using MuGame;
	using Object = System.Object;
	public class sign_daysign_c2s{
		public class Data:Rpc.Data{
			public ushort msgid = (ushort)Rpc.RPC_T.RPC_TYPE_REQUEST;
			public http_auth auth;

			public Data(){
			}

			override public OctetsStream Marshal(OctetsStream os)
			{
				auth.Marshal(os);
				return os;
			}

			override public OctetsStream Unmarshal(OctetsStream os)
			{
				auth = new http_auth();
				auth.Unmarshal(os);
				return os;
			}

			override public string ToString()
			{
				string s = "sign_daysign_c2s:{";
				s += "}";
				return s;
			}
		}
	}
}
