/*
 * Binds msg_class.get_quest_reward_c2s.Data to Lua: Register publishes the regs and fields tables
 * under msg_class.get_quest_reward_c2s_Data, and each callback reads Lua stack positions from 1
 * and returns how many values it pushed. The exposed fields are msgid, auth and questid, and New
 * accepts either no arguments or a single questid.
 */
using LuaInterface;

public class get_quest_reward_c2sDataWrap {
	public get_quest_reward_c2sDataWrap(){
	}
	/// <summary>
	/// Marshal, Unmarshal and ToString forward to the Data instance; New goes to
	/// _Createget_quest_reward_c2sData and __tostring to Lua_ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("Marshal", 
		new LuaInterface.LuaCSFunction(Marshal)), 
		new LuaMethod("Unmarshal", 
		new LuaInterface.LuaCSFunction(Unmarshal)), 
		new LuaMethod("ToString", 
		new LuaInterface.LuaCSFunction(ToString)), 
		new LuaMethod("New", _Createget_quest_reward_c2sData), 
		new LuaMethod("GetClassType", GetClassType), 
		new LuaMethod("__tostring", Lua_ToString), 
	};
	private static LuaField[] fields = new LuaField[]{
		new LuaField("msgid", _get_msgid, _set_msgid), 
		new LuaField("auth", _get_auth, _set_auth), 
		new LuaField("questid", _get_questid, _set_questid), 
	};

	/// <summary>
	/// Zero arguments give a default Data and one argument is taken as questid, so New(42) builds
	/// Data(42). Any other count, including two or more, raises an error naming
	/// get_quest_reward_c2s.Data.New.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createget_quest_reward_c2sData(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);
		if(count == 0){
			msg_class.get_quest_reward_c2s.Data   obj = new msg_class.get_quest_reward_c2s.Data  ();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if(count == 1){
			int questid   = (int)LuaScriptMgr.GetNumber(L, 1);
			msg_class.get_quest_reward_c2s.Data   obj = new msg_class.get_quest_reward_c2s.Data  (questid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: get_quest_reward_c2s.Data.New");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.get_quest_reward_c2s.Data  ));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		// Has to run on a Lua state before any script refers to
		// msg_class.get_quest_reward_c2s_Data.
		LuaScriptMgr.RegisterLib(L, "msg_class.get_quest_reward_c2s_Data", typeof(msg_class.get_quest_reward_c2s.Data  ), regs, fields, "System.Object");
	}

	/// <summary>
	/// The object is at position 1; when it maps to no C# object, a table yields the unknown-member
	/// error and any other value the nil-index error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			}else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		// Uses PushObject rather than Push because auth holds an http_auth reference.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_questid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name questid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index questid on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.questid);
		return 1;
	}

	/// <summary>
	/// The new value is read from position 3, after the object and the field name; nothing is
	/// pushed, so the result count is 0.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		// The ushort cast means only values from 0 to 65535 keep their value.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			}else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_questid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name questid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index questid on a nil value");
			}
		}
		msg_class.get_quest_reward_c2s.Data   o = (msg_class.get_quest_reward_c2s.Data  )obj;
		// If GetNumber yields a fraction such as 3.7, the int cast keeps 3.
		o.questid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Pushes a fixed label when position 1 is not a wrapped object, such as the class table.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.get_quest_reward_c2s_Data");
		}

		return 1;
	}
	
	/// <summary>
	/// Requires exactly two arguments, the Data and an OctetsStream, and pushes back the result of
	/// Data.Marshal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_quest_reward_c2s.Data   obj = (msg_class.get_quest_reward_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_quest_reward_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var ret = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// Uses the same layout as Marshal, reading the stream into the Data through Data.Unmarshal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_quest_reward_c2s.Data   obj = (msg_class.get_quest_reward_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_quest_reward_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var ret = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// Requires exactly one argument, the Data, and pushes the string from its C# ToString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_quest_reward_c2s.Data   obj = (msg_class.get_quest_reward_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_quest_reward_c2s.Data>(L, 1);
		var str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
