namespace msg_class
{
	// realive_all:【客户端 → 服务器】清算场景中所有位面的已死亡玩家
	public class instance_realive_all_c2s
	{
		public class Data
		{
			public ushort	msgid;	// type: USHORT; 
			public http_auth	auth;	// type: struct=auth; 
			public ulong	seal;	// type: ulong; 

			public Data()
			{
				this.auth = http_auth.get_default();
			}
			public Data( ulong msgid_)
			{
				this.msgid = (ushort)msgid_;
				this.auth = http_auth.get_default();
			}
			public static OctetsStream default_instance()
			{
							return new OctetsStream();
			}
			public virtual OctetsStream Marshal(OctetsStream os)	// 用类json格式编码
			{
				os.push_byte((byte)'{');
				os.marshal("msgid");
				os.push_byte((byte)'=');
				os.marshal(this.msgid);
				os.push_byte((byte)',');
				os.push_byte((byte)' ');
				os.marshal("auth");
				os.push_byte((byte)'=');
				os.marshal(this.auth);
				os.push_byte((byte)',');
				os.push_byte((byte)' ');
				os.marshal("seal");
				os.push_byte((byte)'=');
				os.marshal(this.seal);
				os.push_byte((byte)'}');
				return os;
			}
	
			public virtual OctetsStream Unmarshal(OctetsStream os)	// 解析类json格式编码
			{
				os.pop_byte((byte)'{');
				os.unmarshal("msgid");
				os.pop_byte((byte)'=');
				os.unmarshal(out this.msgid);
				os.pop_byte((byte)',');
				os.unmarshal("auth");
				os.pop_byte((byte)'=');
				os.unmarshal(this.auth);
				os.pop_byte((byte)',');
				os.unmarshal("seal");
				os.pop_byte((byte)'=');
				os.unmarshal(out this.seal);
				os.pop_byte((byte)'}');
				return os;
			}
	
			public virtual string ordered_json_string(int layer = 0)
			{
				string str_ret = "";
				str_ret += "msgid"+"="+(this.msgid).ToString()+"\n";
				str_ret += auth.ordered_json_string();
				str_ret += "seal"+"="+(this.seal).ToString()+"\n";
				return str_ret;
			}
			public override string ToString()
			{
	#if OUTPUT_DESCRIPT_TO_CLIENT
				return ordered_json_string();
	#else
				return "";
	#endif
			}
		};
	};
}
