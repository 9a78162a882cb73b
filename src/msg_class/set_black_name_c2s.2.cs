/*
 * Request message carrying an int type and a long roleid followed by the http_auth block;
 * Unmarshal must read in the order Marshal writes: type, roleid, auth.
 */
namespace msg_class
{
	using System;
	using MuGame;
	using Object = System.Object;
	public class set_black_name_c2s{
		public class Data:Rpc.Data{
			public ushort msgid = (ushort)Rpc.RPC_T.RPC_TYPE_REQUEST;
			public http_auth auth;
			public int type;
			public long roleid;

			public Data(){
			}

			public Data(int _type_,long _roleid_){
				type = _type_;
				roleid = _roleid_;
			}

			override public OctetsStream Marshal(OctetsStream os)
			{
				os.Marshal(type);
				os.Marshal(roleid);
				auth.Marshal(os);
				return os;
			}

			/// <summary>
			/// auth is replaced by a fresh instance before reading, so an http_auth object obtained
			/// earlier from this message is left untouched.
			/// </summary>
			override public OctetsStream Unmarshal(OctetsStream os)
			{
				auth = new http_auth();
				type = os.Unmarshal_int();
				roleid = os.Unmarshal_long();
				auth.Unmarshal(os);
				return os;
			}

			override public string ToString()
			{
				string s = "set_black_name_c2s:{";
				s += "type=" + type + ",";
				s += "roleid=" + roleid + ",";
				s += "}";
				return s;
			}
		}
	}
}
