namespace msg_class
{
	// instance_sweep:【客户端 → 服务器】属性点扫荡
	public class instance_sweep_c2s
	{
		public class Data
		{
			public ushort	msgid;	// type: USHORT; 
			public http_auth	auth;	// type: struct=auth; 
			public ushort	levelid;	// type: USHORT; 

			public Data()
			{
				this.auth = http_auth.get_default();
			}
			public Data( ushort msgid_)
			{
				this.msgid = msgid_;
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
				os.marshal("levelid");
				os.push_byte((byte)'=');
				os.marshal(this.levelid);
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
				os.unmarshal("levelid");
				os.pop_byte((byte)'=');
				os.unmarshal(out this.levelid);
				os.pop_byte((byte)'}');
				return os;
			}
	
			public virtual string ordered_json_string(int layer = 0)
			{
				string str_ret = "";
				str_ret += "msgid"+"="+(this.msgid).ToString()+"\n";
				str_ret += auth.ordered_json_string();
				str_ret += "levelid"+"="+(this.levelid).ToString()+"\n";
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
