/*
 * Exposes msg_class.function_use_c2s.Data to Lua. Register installs a library named
 * msg_class.function_use_c2s_Data whose methods come from regs and whose fields msgid, auth and
 * funid map to the getter and setter pairs listed in fields. Lua code builds instances with New,
 * reads and writes fields through the accessors, and passes an OctetsStream to Marshal or
 * Unmarshal. Each callback takes the Lua state, reads its arguments from the Lua stack, and
 * returns how many results it pushed.
 */
using System;
using LuaInterface;

public class function_use_c2sDataWrap {
	public function_use_c2sDataWrap() {}
    /// <summary>
    /// Maps Lua-visible names to callbacks. "__tostring" is the metamethod Lua uses for string
    /// conversion, and it is routed to Lua_ToString, which tolerates a missing object, rather than
    /// to ToString, which requires one.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[] {
	new LuaMethod("Marshal", Marshal),
	new LuaMethod("Unmarshal", Unmarshal),
	new LuaMethod("ToString", ToString),
	new LuaMethod("New", _Createfunction_use_c2sData),
	new LuaMethod("GetClassType", GetClassType),
	new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry pairs a field name with its read and write callbacks, so a new Data field needs
	/// both an accessor pair and an entry here.
	/// </summary>
	private static LuaField[] fields = new LuaField[] {
	new LuaField("msgid", get_msgid, set_msgid),
	new LuaField("auth", get_auth, set_auth),
	new LuaField("funid", get_funid, set_funid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createfunction_use_c2sData(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			msg_class.function_use_c2s.Data obj = new msg_class.function_use_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else if (count == 1) {
			// Lua numbers arrive as doubles, and the cast truncates toward zero, so 7.9 becomes 7;
			// values outside the uint range give an unspecified result under C# unchecked
			// conversion.
			uint funid = (uint)LuaScriptMgr.GetNumber(L, 1);
			msg_class.function_use_c2s.Data obj = new msg_class.function_use_c2s.Data(funid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: function_use_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.function_use_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "msg_class.function_use_c2s_Data", typeof(msg_class.function_use_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L) {
		// The receiver sits in stack slot 1. If it resolves to no C# object, the message tells a
		// plain Lua table (no such member) apart from any other value. luaL_error raises a Lua
		// error instead of returning, so the cast below only sees a found object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			} else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		// auth is an object reference, so it goes through PushObject, while the numeric fields use
		// Push.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_funid(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name funid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index funid on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.funid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		// The new value is read from slot 3, and slot 2 is not read; the double is cast to UInt16,
		// so 300.6 stores 300.
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			} else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_funid(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name funid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index funid on a nil value");
			}
		}

		msg_class.function_use_c2s.Data o = (msg_class.function_use_c2s.Data)obj;
		o.funid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		// When slot 1 is not a C# object, this pushes a fixed label instead of raising an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null) {
			LuaScriptMgr.Push(L, obj.ToString());
		} else {
			LuaScriptMgr.Push(L, "Table: msg_class.function_use_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L) {
		// Requires exactly two arguments, the Data and an OctetsStream, and pushes whatever stream
		// the wrapped Marshal returns as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.function_use_c2s.Data obj = (msg_class.function_use_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.function_use_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L) {
		// Uses the same two-argument check as Marshal and returns the stream given back by the
		// object's Unmarshal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.function_use_c2s.Data obj = (msg_class.function_use_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.function_use_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.function_use_c2s.Data obj = (msg_class.function_use_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.function_use_c2s.Data>(L, 1);
		string objRet = obj.ToString();
		LuaScriptMgr.Push(L, objRet);
		return 1;
	}
}
