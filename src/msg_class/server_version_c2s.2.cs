/*
 * Request message whose serialized form is only the http_auth block; msgid starts as the request
 * RPC type but Marshal does not write it, and ToString prints no fields.
 */
namespace msg_class
{
	using System;
	using MuGame;
	using Object = System.Object;
	public class server_version_c2s{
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
				string s = "server_version_c2s:{";
				s += "}";
				return s;
			}
		}
	}
}
