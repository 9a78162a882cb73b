/*
 * Lets Lua scripts create, inspect and serialize msg_class.exchange_number_c2s.Data objects.
 * Register passes the method table regs and the property table fields to LuaScriptMgr.RegisterLib.
 * After that, Lua code can call New, read and write msgid, auth, number, roleid and serverid, and
 * run Marshal or Unmarshal against an OctetsStream. Each callback gets the raw Lua state, reads
 * its arguments from the Lua stack by position, and returns how many values it pushed back.
 */
using LuaInterface;

public class exchange_number_c2sDataWrap {
	public exchange_number_c2sDataWrap() {}
	/// <summary>
	/// These are the names Lua sees for the callbacks below. "__tostring" is the metamethod Lua
	/// uses when tostring is applied to an instance, and "ToString" is the explicit method call;
	/// both end up calling Data.ToString.
	/// </summary>
	public static LuaMethod[] regs =new LuaMethod[]{
	new LuaMethod("Marshal", new LuaInterface.LuaCSFunction(Marshal)),
	new LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(Unmarshal)),
	new LuaMethod("ToString", new LuaInterface.LuaCSFunction(ToString)),
	new LuaMethod("New", new LuaInterface.LuaCSFunction(_Createexchange_number_c2sData)),
	new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
	new LuaMethod("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString)),
	};
	/// <summary>
	/// Each entry pairs a getter with a setter for one Data member, so every member listed here can
	/// be both read and written from Lua.
	/// </summary>
	static LuaField[] fields=new LuaField[]{
	new LuaField("msgid", new LuaInterface.LuaCSFunction(get_msgid),new LuaInterface.LuaCSFunction(set_msgid)),
	new LuaField("auth", new LuaInterface.LuaCSFunction(get_auth),new LuaInterface.LuaCSFunction(set_auth)),
	new LuaField("number", new LuaInterface.LuaCSFunction(get_number),new LuaInterface.LuaCSFunction(set_number)),
	new LuaField("roleid", new LuaInterface.LuaCSFunction(get_roleid),new LuaInterface.LuaCSFunction(set_roleid)),
	new LuaField("serverid", new LuaInterface.LuaCSFunction(get_serverid),new LuaInterface.LuaCSFunction(set_serverid)),
	};

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createexchange_number_c2sData(System.IntPtr L) {
		// The constructor is chosen only by argument count. Zero arguments build an empty Data,
		// three call the full constructor, and any other count (one, two, four...) raises a Lua
		// error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if(count==0){
			msg_class.exchange_number_c2s.Data obj=new msg_class.exchange_number_c2s.Data();
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}
		else if(count==3){
			// Arguments are positional: slot 1 is the number string, slot 2 the role id and slot 3
			// the server id. No range check is made before the numeric casts to ulong and ushort.
			string _number=LuaScriptMgr.GetString(L,1);
			ulong _roleid=(ulong)LuaScriptMgr.GetNumber(L,2);
			ushort _serverid=(ushort)LuaScriptMgr.GetNumber(L,3);
			msg_class.exchange_number_c2s.Data obj=new msg_class.exchange_number_c2s.Data(_number,_roleid,_serverid);
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}
		else{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: exchange_number_c2s.Data.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {		
		// Lua receives the System.Type of Data itself, not an instance.
		LuaScriptMgr.Push(L,typeof(msg_class.exchange_number_c2s.Data));
		return 1;
	}

	/// <summary>
	/// This must run on a Lua state before any script refers to msg_class.exchange_number_c2s_Data.
	/// System.Object is passed as the base type name.
	/// </summary>
	public static void Register(System.IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "msg_class.exchange_number_c2s_Data", typeof(msg_class.exchange_number_c2s.Data), regs, fields, "System.Object");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_msgid(System.IntPtr L) {
		// Slot 1 holds the instance being indexed. When it does not resolve to a C# object, the
		// error text depends on what it is: a Lua table is reported as an unknown member, and
		// anything else as indexing a nil value.
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// msgid is pushed as a plain value with Push, whereas auth below is an object and goes
		// through PushObject.
		LuaScriptMgr.Push(L,obj.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_auth(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// auth is an msg_class.http_auth object, so it is handed to Lua as an object rather than
		// converted to a primitive.
		LuaScriptMgr.PushObject(L,obj.auth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_number(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name number");
			else
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		LuaScriptMgr.Push(L,obj.number);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_roleid(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleid");
			else
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		LuaScriptMgr.Push(L,obj.roleid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_serverid(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverid");
			else
				LuaDLL.luaL_error(L, "attempt to index serverid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		LuaScriptMgr.Push(L,obj.serverid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_msgid(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// Every setter reads the new value from stack slot 3 and never reads slot 2. Here the
		// number is cast to ushort without a range check.
		obj.msgid=(ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_auth(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// The value in slot 3 is fetched as an msg_class.http_auth through GetNetObject.
		obj.auth=LuaScriptMgr.GetNetObject<msg_class.http_auth>(L,3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_number(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name number");
			else
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// number is stored as the string taken from slot 3, with no conversion.
		obj.number=LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_roleid(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name roleid");
			else
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		// roleid is stored with an explicit cast to ulong, and no range check is made first.
		obj.roleid=(ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_serverid(System.IntPtr L) {
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverid");
			else
				LuaDLL.luaL_error(L, "attempt to index serverid on a nil value");
		}

		msg_class.exchange_number_c2s.Data obj=(msg_class.exchange_number_c2s.Data)o;
		obj.serverid=(ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// Unlike the getters, a missing object is not an error here. A fixed "Table: ..." label is
		// pushed instead, so tostring on the class table still gives text.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: msg_class.exchange_number_c2s_Data");

		return 1;
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L) {
		// Exactly two arguments are required, checked before anything is fetched: the Data
		// instance in slot 1 and the OctetsStream in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.exchange_number_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.exchange_number_c2s.Data>(L, 1);
		OctetsStream arg0=LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Lua receives the OctetsStream that Data.Marshal returns, pushed as an object.
		OctetsStream result=obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.exchange_number_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.exchange_number_c2s.Data>(L, 1);
		OctetsStream arg0=LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// This uses the same argument layout as Marshal; the stream returned by Data.Unmarshal is
		// what gets pushed back.
		OctetsStream result=obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L) {
		// The explicit method form takes only the instance. Unlike __tostring, it enforces the
		// argument count and fetches the object through GetNetObject instead of tolerating a
		// missing one.
		LuaScriptMgr.CheckArgsCount(L, 1);

		msg_class.exchange_number_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.exchange_number_c2s.Data>(L, 1);
		string s=obj.ToString();
		LuaScriptMgr.Push(L,s);
		return 1;
	}
}
