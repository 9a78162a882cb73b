/*
 * Exposes the single_pray_c2s.Data message to Lua scripts. Register installs a library named
 * msg_class.single_pray_c2s_Data, and its method table (regs) and property table (fields) route
 * Lua calls into the static callbacks below. Each callback reads its arguments from the Lua stack
 * of L, casts Lua numbers to the field's CLR type, pushes any result and returns how many values
 * it pushed. From Lua, an object is created through New, read or written through msgid, auth and
 * praytype, and encoded or decoded by passing an OctetsStream to Marshal or Unmarshal.
 */
using System;
using LuaInterface;
using msg_class;

public class single_pray_c2sDataWrap
{
	/// <summary>
	/// These are the names Lua sees on the library; __tostring is installed as a metamethod, so
	/// Lua's tostring(obj) reaches Lua_ToString, while ToString is an ordinary method taking the
	/// object as its only argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(single_pray_c2sDataWrap.Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(single_pray_c2sDataWrap.Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(single_pray_c2sDataWrap.ToString)),
		new LuaMethod("New", new LuaCSFunction(single_pray_c2sDataWrap._Createsingle_pray_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(single_pray_c2sDataWrap.GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(single_pray_c2sDataWrap.Lua_ToString))
	};

	/// <summary>
	/// Each entry pairs a Lua property name with its getter and setter, so all three properties can
	/// be both read and written from Lua.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(single_pray_c2sDataWrap.get_msgid), new LuaCSFunction(single_pray_c2sDataWrap.set_msgid)),
		new LuaField("auth", new LuaCSFunction(single_pray_c2sDataWrap.get_auth), new LuaCSFunction(single_pray_c2sDataWrap.set_auth)),
		new LuaField("praytype", new LuaCSFunction(single_pray_c2sDataWrap.get_praytype), new LuaCSFunction(single_pray_c2sDataWrap.set_praytype))
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createsingle_pray_c2sData(IntPtr L)
	{
		// The constructor is chosen by argument count: New() gives a default Data, New(3) gives
		// praytype 3, and any other count, such as two arguments, raises the Lua error below.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			single_pray_c2s.Data obj = new single_pray_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		if (num == 1)
		{
			// The Lua number is cast to byte, so any fraction is dropped and 3.9 becomes 3.
			byte _praytype = (byte)LuaScriptMgr.GetNumber(L, 1);
			single_pray_c2s.Data obj = new single_pray_c2s.Data(_praytype);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: single_pray_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(single_pray_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// This must run before scripts use the library name; System.Object is passed as the base
		// type name.
		LuaScriptMgr.RegisterLib(L, "msg_class.single_pray_c2s_Data", typeof(single_pray_c2s.Data), single_pray_c2sDataWrap.regs, single_pray_c2sDataWrap.fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the value being indexed; a Lua table with no CLR object behind it gets an
		// unknown-member error, while anything else, such as nil, gets the nil-index error.
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		LuaScriptMgr.Push(L, data.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_auth(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		// auth is pushed with PushObject as a CLR object, unlike the numeric msgid and praytype.
		LuaScriptMgr.PushObject(L, data.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_praytype(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name praytype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index praytype on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		LuaScriptMgr.Push(L, data.praytype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_msgid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		// In a Lua property write the stack holds the object, the key and the new value, so the
		// value is read from slot 3 and cast to ushort, dropping any fraction.
		data.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_auth(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		// The new value in slot 3 is fetched as an http_auth object.
		data.auth = LuaScriptMgr.GetNetObject<http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_praytype(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name praytype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index praytype on a nil value");
			}
		}
		single_pray_c2s.Data data = (single_pray_c2s.Data)luaObject;
		data.praytype = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// If slot 1 has no CLR object behind it, for example when the library table itself is
		// printed, a fixed label is pushed instead of raising an error.
		if (luaObject != null)
		{
			LuaScriptMgr.Push(L, luaObject.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.single_pray_c2s_Data");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		// This takes exactly a Data object and an OctetsStream, and it pushes back the stream that
		// Data.Marshal returns so Lua can keep using it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		single_pray_c2s.Data data = LuaScriptMgr.GetNetObject<single_pray_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = data.Marshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		// The argument rules match Marshal; this calls Data.Unmarshal on the stream and pushes the
		// stream it returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		single_pray_c2s.Data data = LuaScriptMgr.GetNetObject<single_pray_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = data.Unmarshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		// Unlike __tostring, this requires exactly one argument and fetches it as a Data object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		single_pray_c2s.Data data = LuaScriptMgr.GetNetObject<single_pray_c2s.Data>(L, 1);
		string input = data.ToString();
		LuaScriptMgr.Push(L, input);
		return 1;
	}
}
