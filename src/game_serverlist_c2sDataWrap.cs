/*
 * Makes msg_class.game_serverlist_c2s.Data usable from Lua as the library
 * msg_class.game_serverlist_c2s_Data, with fields msgid, auth and the string clientip. The New
 * callback creates instances. Field reads and writes go through callbacks that resolve the object
 * from stack slot 1 and raise a Lua error when none is found. Marshal and Unmarshal pass an
 * OctetsStream to the wrapped object and hand back the stream it returns. regs and fields must be
 * populated before Register passes them to RegisterLib.
 */
using System;
using LuaInterface;

public class game_serverlist_c2sDataWrap {
	public game_serverlist_c2sDataWrap() {}
    /// <summary>
    /// The Lua method table, in which "__tostring" goes to the error-free Lua_ToString and
    /// "ToString" to the strict variant.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[] {
	new LuaMethod("Marshal", Marshal),
	new LuaMethod("Unmarshal", Unmarshal),
	new LuaMethod("ToString", ToString),
	new LuaMethod("New", _Creategame_serverlist_c2sData),
	new LuaMethod("GetClassType", GetClassType),
	new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// clientip is the only string field here, so its accessors use GetString and a string Push
	/// instead of number conversion.
	/// </summary>
	private static LuaField[] fields = new LuaField[] {
	new LuaField("msgid", get_msgid, set_msgid),
	new LuaField("auth", get_auth, set_auth),
	new LuaField("clientip", get_clientip, set_clientip),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Creategame_serverlist_c2sData(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			msg_class.game_serverlist_c2s.Data obj = new msg_class.game_serverlist_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else if (count == 1) {
			string clientip = LuaScriptMgr.GetString(L, 1);
			msg_class.game_serverlist_c2s.Data obj = new msg_class.game_serverlist_c2s.Data(clientip);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: game_serverlist_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.game_serverlist_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "msg_class.game_serverlist_c2s_Data", typeof(msg_class.game_serverlist_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L) {
		// Resolves the receiver from slot 1. If none is found, a table receiver reports an unknown
		// member and any other value reports indexing nil. luaL_error does not return, so the cast
		// below runs only for a found object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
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

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
		// auth is pushed by reference with PushObject, because it is an http_auth object rather
		// than a number.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_clientip(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name clientip");
			} else {
				LuaDLL.luaL_error(L, "attempt to index clientip on a nil value");
			}
		}

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.clientip);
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

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
		// Reads the new value from slot 3 while slot 2 stays unread, and truncates it into a
		// UInt16, so 80.9 stores 80.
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

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
		// Converts slot 3 to an http_auth through GetNetObject before assigning it.
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_clientip(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name clientip");
			} else {
				LuaDLL.luaL_error(L, "attempt to index clientip on a nil value");
			}
		}

		msg_class.game_serverlist_c2s.Data o = (msg_class.game_serverlist_c2s.Data)obj;
		// The value comes from slot 3 through GetString; no number conversion is involved.
		o.clientip = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		// Pushes a fixed label when slot 1 holds no wrapped object, so Lua string conversion of
		// such a value does not raise an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null) {
			LuaScriptMgr.Push(L, obj.ToString());
		} else {
			LuaScriptMgr.Push(L, "Table: msg_class.game_serverlist_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L) {
		// Checks for exactly two arguments, the Data and an OctetsStream, then pushes the stream
		// returned by the object's Marshal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.game_serverlist_c2s.Data obj = (msg_class.game_serverlist_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.game_serverlist_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L) {
		// Mirrors Marshal, calling the object's Unmarshal with the stream and pushing its result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.game_serverlist_c2s.Data obj = (msg_class.game_serverlist_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.game_serverlist_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L) {
		// Requires exactly one argument, which must resolve to the wrapped type.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.game_serverlist_c2s.Data obj = (msg_class.game_serverlist_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.game_serverlist_c2s.Data>(L, 1);
		string objRet = obj.ToString();
		LuaScriptMgr.Push(L, objRet);
		return 1;
	}
}
