/*
 * Lets Lua scripts use msg_class.first_charge_reward_c2s.Data, a message whose only Lua-visible
 * members are msgid and auth. Register gives LuaScriptMgr.RegisterLib the callback table regs and
 * the getter/setter table fields. Lua can then create an instance with New, set its members, and
 * pass it with an OctetsStream to Marshal or Unmarshal. Each callback works on the Lua stack and
 * returns the number of values it pushed.
 */
using LuaInterface;

public class first_charge_reward_c2sDataWrap {
	public first_charge_reward_c2sDataWrap() {}
	/// <summary>
	/// Maps Lua-visible names to the static callbacks. "New" is the constructor entry and
	/// "__tostring" is the metamethod Lua uses for tostring.
	/// </summary>
	public static LuaMethod[] regs =new LuaMethod[]{
	new LuaMethod("Marshal", new LuaInterface.LuaCSFunction(Marshal)),
	new LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(Unmarshal)),
	new LuaMethod("ToString", new LuaInterface.LuaCSFunction(ToString)),
	new LuaMethod("New", new LuaInterface.LuaCSFunction(_Createfirst_charge_reward_c2sData)),
	new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(GetClassType)),
	new LuaMethod("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString)),
	};
	/// <summary>
	/// Only two members are exposed, each with both a getter and a setter.
	/// </summary>
	static LuaField[] fields=new LuaField[]{
	new LuaField("msgid", new LuaInterface.LuaCSFunction(get_msgid),new LuaInterface.LuaCSFunction(set_msgid)),
	new LuaField("auth", new LuaInterface.LuaCSFunction(get_auth),new LuaInterface.LuaCSFunction(set_auth)),
	};

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createfirst_charge_reward_c2sData(System.IntPtr L) {
		// Only the no-argument form is accepted. Any argument at all, even one, leads to the
		// "invalid arguments" Lua error.
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if(count==0){
			msg_class.first_charge_reward_c2s.Data obj=new msg_class.first_charge_reward_c2s.Data();
			LuaScriptMgr.PushObject(L,obj);
			return 1;
		}

		else{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: first_charge_reward_c2s.Data.New");
			return 0;
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {		
		LuaScriptMgr.Push(L,typeof(msg_class.first_charge_reward_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		// This must be called on a Lua state before scripts refer to
		// msg_class.first_charge_reward_c2s_Data.
		LuaScriptMgr.RegisterLib(L, "msg_class.first_charge_reward_c2s_Data", typeof(msg_class.first_charge_reward_c2s.Data), regs, fields, "System.Object");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_msgid(System.IntPtr L) {
		// If slot 1 is not a C# object, a plain Lua table is reported as an unknown member, and
		// any other value as indexing nil.
		object o=LuaScriptMgr.GetLuaObject(L, 1);

		if(o==null){
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.first_charge_reward_c2s.Data obj=(msg_class.first_charge_reward_c2s.Data)o;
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

		msg_class.first_charge_reward_c2s.Data obj=(msg_class.first_charge_reward_c2s.Data)o;
		// auth is an msg_class.http_auth object, so PushObject is used; msgid above is a value and
		// uses Push.
		LuaScriptMgr.PushObject(L,obj.auth);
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

		msg_class.first_charge_reward_c2s.Data obj=(msg_class.first_charge_reward_c2s.Data)o;
		// The value comes from stack slot 3 and is narrowed to ushort by an explicit cast, with no
		// range check.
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

		msg_class.first_charge_reward_c2s.Data obj=(msg_class.first_charge_reward_c2s.Data)o;
		// GetNetObject takes the value in slot 3 as an msg_class.http_auth before it is stored.
		obj.auth=LuaScriptMgr.GetNetObject<msg_class.http_auth>(L,3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// A missing object yields the fixed class label instead of a Lua error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: msg_class.first_charge_reward_c2s_Data");

		return 1;
	}


	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L) {
		// Two arguments are required, the Data instance and then the OctetsStream; the stream
		// returned by Data.Marshal is pushed back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.first_charge_reward_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.first_charge_reward_c2s.Data>(L, 1);
		OctetsStream arg0=LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result=obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.first_charge_reward_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.first_charge_reward_c2s.Data>(L, 1);
		OctetsStream arg0=LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result=obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L,result);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L) {
		// Only the instance is accepted. Other argument counts are rejected by CheckArgsCount
		// before ToString runs.
		LuaScriptMgr.CheckArgsCount(L, 1);

		msg_class.first_charge_reward_c2s.Data obj=LuaScriptMgr.GetNetObject<msg_class.first_charge_reward_c2s.Data>(L, 1);
		string s=obj.ToString();
		LuaScriptMgr.Push(L,s);
		return 1;
	}
}
