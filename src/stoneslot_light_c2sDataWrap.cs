/*
 * Exposes the stoneslot_light_c2s.Data message to Lua scripts. Register installs a library named
 * msg_class.stoneslot_light_c2s_Data, and its method table (regs) and property table (fields)
 * route Lua calls into the static callbacks below. Each callback works on the Lua stack of L: slot
 * 1 holds the object or the first argument, a property write carries its new value in slot 3, and
 * the return value counts the results pushed. Lua numbers are cast to each field's CLR type:
 * ushort for msgid, ulong for heroid, short for stoneid and int for slotid. Scripts create objects
 * with New, edit them through the five properties, and encode or decode them against an
 * OctetsStream with Marshal and Unmarshal.
 */
using System;
using LuaInterface;
using msg_class;

public class stoneslot_light_c2sDataWrap
{
	/// <summary>
	/// These are the names Lua sees on the library; __tostring is a metamethod, so Lua's
	/// tostring(obj) calls Lua_ToString, while ToString must be called explicitly with the object
	/// as its argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(stoneslot_light_c2sDataWrap.Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(stoneslot_light_c2sDataWrap.Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(stoneslot_light_c2sDataWrap.ToString)),
		new LuaMethod("New", new LuaCSFunction(stoneslot_light_c2sDataWrap._Createstoneslot_light_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(stoneslot_light_c2sDataWrap.GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(stoneslot_light_c2sDataWrap.Lua_ToString))
	};

	/// <summary>
	/// Each of the five Lua property names is paired with a getter and a setter, so every property
	/// is writable from Lua.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(stoneslot_light_c2sDataWrap.get_msgid), new LuaCSFunction(stoneslot_light_c2sDataWrap.set_msgid)),
		new LuaField("auth", new LuaCSFunction(stoneslot_light_c2sDataWrap.get_auth), new LuaCSFunction(stoneslot_light_c2sDataWrap.set_auth)),
		new LuaField("heroid", new LuaCSFunction(stoneslot_light_c2sDataWrap.get_heroid), new LuaCSFunction(stoneslot_light_c2sDataWrap.set_heroid)),
		new LuaField("stoneid", new LuaCSFunction(stoneslot_light_c2sDataWrap.get_stoneid), new LuaCSFunction(stoneslot_light_c2sDataWrap.set_stoneid)),
		new LuaField("slotid", new LuaCSFunction(stoneslot_light_c2sDataWrap.get_slotid), new LuaCSFunction(stoneslot_light_c2sDataWrap.set_slotid))
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createstoneslot_light_c2sData(IntPtr L)
	{
		// The constructor is chosen by argument count: New() gives a default Data, and New(1001,
		// 2, 5) gives heroid 1001, stoneid 2 and slotid 5 in that order. One, two or four
		// arguments fall through to the Lua error.
		int num = LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			stoneslot_light_c2s.Data obj = new stoneslot_light_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		if (num == 3)
		{
			// Each Lua number is cast to its field's type, so fractions are dropped; for example,
			// 5.8 passed as slotid becomes 5.
			ulong _heroid = (ulong)LuaScriptMgr.GetNumber(L, 1);
			short _stoneid = (short)LuaScriptMgr.GetNumber(L, 2);
			int _slotid = (int)LuaScriptMgr.GetNumber(L, 3);
			stoneslot_light_c2s.Data obj = new stoneslot_light_c2s.Data(_heroid, _stoneid, _slotid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: stoneslot_light_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(stoneslot_light_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// This must run before any script refers to msg_class.stoneslot_light_c2s_Data;
		// System.Object is passed as the base type name.
		LuaScriptMgr.RegisterLib(L, "msg_class.stoneslot_light_c2s_Data", typeof(stoneslot_light_c2s.Data), stoneslot_light_c2sDataWrap.regs, stoneslot_light_c2sDataWrap.fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		// A Lua table with no CLR object behind it is reported as an unknown member, and any other
		// value, such as nil, as an attempt to index nil.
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
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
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
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// auth is an object, so it is pushed with PushObject rather than Push as the numeric
		// fields are.
		LuaScriptMgr.PushObject(L, data.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// heroid is held as a ulong on the CLR side and pushed back to Lua as a number.
		LuaScriptMgr.Push(L, data.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_stoneid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stoneid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stoneid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		LuaScriptMgr.Push(L, data.stoneid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_slotid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slotid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		LuaScriptMgr.Push(L, data.slotid);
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
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// A Lua property write puts the object, the key and the new value on the stack, so slot 3
		// holds the value; it is cast to ushort.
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
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// The new value in slot 3 is fetched as an http_auth object instead of being read as a
		// number.
		data.auth = LuaScriptMgr.GetNetObject<http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// The value in slot 3 is cast to ulong, so a fraction is dropped; 42.9 becomes 42.
		data.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_stoneid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stoneid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stoneid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// The value in slot 3 is cast to short, which is the same type New uses for its second
		// argument.
		data.stoneid = (short)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_slotid(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slotid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
			}
		}
		stoneslot_light_c2s.Data data = (stoneslot_light_c2s.Data)luaObject;
		// The value in slot 3 is cast to int, matching the third argument of New.
		data.slotid = (int)LuaScriptMgr.GetNumber(L, 3);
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
			LuaScriptMgr.Push(L, "Table: msg_class.stoneslot_light_c2s_Data");
		}
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		// This takes exactly two arguments, the Data object and an OctetsStream, and it pushes the
		// stream that Data.Marshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		stoneslot_light_c2s.Data data = LuaScriptMgr.GetNetObject<stoneslot_light_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = data.Marshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		// The argument rules match Marshal; this calls Data.Unmarshal on the given stream and
		// returns the stream it produces to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		stoneslot_light_c2s.Data data = LuaScriptMgr.GetNetObject<stoneslot_light_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = data.Unmarshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		// Unlike __tostring, this requires exactly one argument and fetches it as a Data object,
		// with no fallback label.
		LuaScriptMgr.CheckArgsCount(L, 1);
		stoneslot_light_c2s.Data data = LuaScriptMgr.GetNetObject<stoneslot_light_c2s.Data>(L, 1);
		string input = data.ToString();
		LuaScriptMgr.Push(L, input);
		return 1;
	}
}
