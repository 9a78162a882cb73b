/*
 * Binds msg_class.fund_get_bonus_c2s.Data into Lua under the library name
 * msg_class.fund_get_bonus_c2s_Data. The fields msgid, auth, fundid and level are read and written
 * through accessor callbacks that look up the wrapped object in stack slot 1, and Marshal and
 * Unmarshal forward an OctetsStream to the object. Register connects the regs and fields tables to
 * the type, so the names in those tables are the only ones Lua sees. Each callback returns the
 * number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class fund_get_bonus_c2sDataWrap {
	public fund_get_bonus_c2sDataWrap() {}
    /// <summary>
    /// "New" builds instances and "__tostring" handles Lua string conversion; the remaining entries
    /// forward to the wrapped object.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[] {
	new LuaMethod("Marshal", Marshal),
	new LuaMethod("Unmarshal", Unmarshal),
	new LuaMethod("ToString", ToString),
	new LuaMethod("New", _Createfund_get_bonus_c2sData),
	new LuaMethod("GetClassType", GetClassType),
	new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Four fields are exposed; each name must match the getter and setter pair in its entry.
	/// </summary>
	private static LuaField[] fields = new LuaField[] {
	new LuaField("msgid", get_msgid, set_msgid),
	new LuaField("auth", get_auth, set_auth),
	new LuaField("fundid", get_fundid, set_fundid),
	new LuaField("level", get_level, set_level),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createfund_get_bonus_c2sData(IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			msg_class.fund_get_bonus_c2s.Data obj = new msg_class.fund_get_bonus_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else if (count == 2) {
			// The double from Lua is truncated toward zero into a ushort, so only 0 to 65535
			// convert to a defined value.
			ushort fundid = (ushort)LuaScriptMgr.GetNumber(L, 1);
			// level is stored as a byte: 4.8 becomes 4, and anything above 255 or below 0 falls
			// outside the range the cast can represent.
			byte level = (byte)LuaScriptMgr.GetNumber(L, 2);
			msg_class.fund_get_bonus_c2s.Data obj = new msg_class.fund_get_bonus_c2s.Data(fundid, level);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		} else {
			LuaDLL.luaL_error(L, "invalid arguments to method: fund_get_bonus_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.fund_get_bonus_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "msg_class.fund_get_bonus_c2s_Data", typeof(msg_class.fund_get_bonus_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L) {
		// Slot 1 holds the receiver. A missing object raises a Lua error whose text depends on
		// whether that slot is a table, and luaL_error does not return, so the cast that follows
		// never sees null.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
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

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		// auth is pushed with PushObject because it is an http_auth reference and not a number.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fundid(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name fundid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index fundid on a nil value");
			}
		}

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.fundid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name level");
			} else {
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.level);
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

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		// Setters take the value from slot 3 and skip slot 2. msgid is narrowed to UInt16, so
		// 70000.0 cannot be stored faithfully.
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

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		// GetNetObject fetches slot 3 as an http_auth before it is assigned to the object.
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fundid(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name fundid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index fundid on a nil value");
			}
		}

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		// Truncates toward zero like the constructor, so assigning 12.7 stores 12.
		o.fundid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name level");
			} else {
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		msg_class.fund_get_bonus_c2s.Data o = (msg_class.fund_get_bonus_c2s.Data)obj;
		// Narrows to a byte, so only whole values from 0 to 255 round-trip unchanged.
		o.level = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		// Falls back to a fixed label when slot 1 is not a wrapped object, so string conversion
		// never raises an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null) {
			LuaScriptMgr.Push(L, obj.ToString());
		} else {
			LuaScriptMgr.Push(L, "Table: msg_class.fund_get_bonus_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L) {
		// Requires exactly two arguments, the object and a stream. The OctetsStream returned by
		// the object's Marshal becomes the one Lua result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.fund_get_bonus_c2s.Data obj = (msg_class.fund_get_bonus_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.fund_get_bonus_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L) {
		// Same argument contract as Marshal, but calls Unmarshal and pushes the stream it returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.fund_get_bonus_c2s.Data obj = (msg_class.fund_get_bonus_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.fund_get_bonus_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L) {
		// Demands exactly one argument of the wrapped type, unlike the __tostring path, which
		// tolerates other receivers.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.fund_get_bonus_c2s.Data obj = (msg_class.fund_get_bonus_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.fund_get_bonus_c2s.Data>(L, 1);
		string objRet = obj.ToString();
		LuaScriptMgr.Push(L, objRet);
		return 1;
	}
}
