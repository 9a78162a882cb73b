/*
 * Exposes three network message types (msg_class.hero_skill and the nested Data types of
 * hero_timeequip_combin_c2s and hero_timeequip_off_c2s) to Lua scripts through LuaInterface. Each
 * wrapper class holds a static method table and a field table, and its Register call passes both
 * to LuaScriptMgr.RegisterLib, so Register must run on a Lua state before scripts can use these
 * names. Each callback receives the Lua state L and reads its arguments from the Lua stack by
 * 1-based index. It then reads or changes the C# object, pushes any results and returns how many
 * it pushed.
 */
using System;
using LuaInterface;

/// <summary>
/// Lua binding for msg_class.hero_skill, carrying the members heroid, skillid and level.
/// </summary>
public class hero_skillWrap
{
	/// <summary>
	/// Script-visible methods. "New" runs the count-based constructor below, and "__tostring" is
	/// the metamethod Lua's tostring() uses. Unlike "ToString", "__tostring" does not fail when
	/// slot 1 holds no wrapped object.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createhero_skill),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry ties a Lua member name to a getter and a setter. Renaming an entry also requires
	/// changing the matching error texts, which repeat the name.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("heroid", get_heroid, set_heroid),
		new LuaField("skillid", get_skillid, set_skillid),
		new LuaField("level", get_level, set_level),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createhero_skill(IntPtr L)
	{
		// Overloads are told apart only by argument count, not by argument type. A call with three
		// strings still takes the three-argument path.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.hero_skill obj = new msg_class.hero_skill();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// These casts match the ones the setters use, so level must lie in -32768..32767 to
			// keep its value through the short cast.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			short arg2 = (short)LuaScriptMgr.GetNumber(L, 3);
			msg_class.hero_skill obj = new msg_class.hero_skill(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any count other than 0 or 3 ends here, for example New(5) or New(1, 2).
		LuaDLL.luaL_error(L, "invalid arguments to method: hero_skill.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself rather than an instance, so scripts can pass the
		// reflected type to other bound APIs.
		LuaScriptMgr.Push(L, typeof(msg_class.hero_skill));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Lua sees the class as "msg_class.hero_skill", registered with "System.Object" as its
		// base. The regs and fields arrays must already be built when this runs.
		LuaScriptMgr.RegisterLib(L, "msg_class.hero_skill", typeof(msg_class.hero_skill), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		// Slot 1 is the object being indexed. GetLuaObject gives null when that slot is not a
		// wrapped C# object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			// The message depends on what slot 1 holds. A plain Lua table gets "unknown member
			// name", and nil or any other value gets "attempt to index ... on a nil value".
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		// One value is pushed, so the return of 1 tells Lua the getter produced one result.
		LuaScriptMgr.Push(L, o.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillid on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		LuaScriptMgr.Push(L, o.skillid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		LuaScriptMgr.Push(L, o.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		// Setters share the getters' null check on slot 1, so a bad target reports the same
		// message on read and on write.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		// The new value comes from slot 3, and slot 2 is never read here. The value is narrowed to
		// ulong before it is stored.
		o.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		// Nothing is pushed, so 0 results go back to Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillid on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		// skillid takes an int, so the value is narrowed to the int range before it is stored.
		o.skillid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name level");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index level on a nil value");
			}
		}

		msg_class.hero_skill o = (msg_class.hero_skill)obj;
		// Only values in -32768..32767 survive the cast to short unchanged.
		o.level = (short)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// When slot 1 has no wrapped object, the fixed text names the Lua library instead of
		// failing.
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.hero_skill");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required, in order: the hero_skill object, then the
		// OctetsStream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_skill obj = LuaScriptMgr.GetNetObject<msg_class.hero_skill>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Lua receives whatever stream obj.Marshal returns, pushed as an object reference.
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_skill obj = LuaScriptMgr.GetNetObject<msg_class.hero_skill>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal follows the same path as Marshal, reading from the given stream into obj and
		// pushing the stream the call returns.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument. Unlike __tostring, there is no fallback text when the
		// object is missing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.hero_skill obj = LuaScriptMgr.GetNetObject<msg_class.hero_skill>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
/// <summary>
/// Lua binding for the nested type msg_class.hero_timeequip_combin_c2s.Data, with members msgid,
/// auth and slotid.
/// </summary>
public class hero_timeequip_combin_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createhero_timeequip_combin_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("slotid", get_slotid, set_slotid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createhero_timeequip_combin_c2sData(IntPtr L)
	{
		// Accepts 0 arguments or 1 argument. Any other count falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.hero_timeequip_combin_c2s.Data obj = new msg_class.hero_timeequip_combin_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The single argument is narrowed to int before it is passed to the Data constructor.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			msg_class.hero_timeequip_combin_c2s.Data obj = new msg_class.hero_timeequip_combin_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// The error text uses the C# dotted form, while Register uses an underscore name for the
		// same type.
		LuaDLL.luaL_error(L, "invalid arguments to method: hero_timeequip_combin_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.hero_timeequip_combin_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// A nested type is registered under an underscore name, here
		// "msg_class.hero_timeequip_combin_c2s_Data", so scripts must use that form.
		LuaScriptMgr.RegisterLib(L, "msg_class.hero_timeequip_combin_c2s_Data", typeof(msg_class.hero_timeequip_combin_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		// auth holds an object (its setter reads a msg_class.http_auth), so PushObject is used
		// here instead of the Push used for the numeric members.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_slotid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slotid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.slotid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		// msgid is stored as ushort, so only values in 0..65535 are kept unchanged.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		// The value in slot 3 must be a wrapped msg_class.http_auth. It is taken as an object
		// reference, not converted from a number.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_slotid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slotid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
			}
		}

		msg_class.hero_timeequip_combin_c2s.Data o = (msg_class.hero_timeequip_combin_c2s.Data)obj;
		// slotid is narrowed to int, like the constructor argument.
		o.slotid = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// This fallback text uses the underscore name that Register gives the type.
			LuaScriptMgr.Push(L, "Table: msg_class.hero_timeequip_combin_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Takes the Data object first and the OctetsStream second, and passes the stream to
		// Data.Marshal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_timeequip_combin_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_combin_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_timeequip_combin_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_combin_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal receives the stream from slot 2, and the stream it returns is pushed back to
		// Lua.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Requires exactly one argument, the Data object, whose ToString result is pushed as a Lua
		// string.
		msg_class.hero_timeequip_combin_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_combin_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
/// <summary>
/// Lua binding for the nested type msg_class.hero_timeequip_off_c2s.Data, with members msgid, auth
/// and heroid.
/// </summary>
public class hero_timeequip_off_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createhero_timeequip_off_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("heroid", get_heroid, set_heroid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createhero_timeequip_off_c2sData(IntPtr L)
	{
		// Accepts 0 arguments or 1 argument. Any other count reaches the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.hero_timeequip_off_c2s.Data obj = new msg_class.hero_timeequip_off_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The single argument is narrowed to ulong, the same cast set_heroid uses, before it
			// is passed to the Data constructor.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			msg_class.hero_timeequip_off_c2s.Data obj = new msg_class.hero_timeequip_off_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: hero_timeequip_off_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.hero_timeequip_off_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registered under the underscore form "msg_class.hero_timeequip_off_c2s_Data", with
		// "System.Object" as its base.
		LuaScriptMgr.RegisterLib(L, "msg_class.hero_timeequip_off_c2s_Data", typeof(msg_class.hero_timeequip_off_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		// auth is pushed by reference with PushObject. The numeric members msgid and heroid use
		// Push.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		// msgid is narrowed to ushort, so the stored value lies in 0..65535.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		// Slot 3 must hold a wrapped msg_class.http_auth, which is stored as auth.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.hero_timeequip_off_c2s.Data o = (msg_class.hero_timeequip_off_c2s.Data)obj;
		// heroid is narrowed to ulong, as in the one-argument constructor.
		o.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// Fallback text used when slot 1 holds no wrapped Data object.
			LuaScriptMgr.Push(L, "Table: msg_class.hero_timeequip_off_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments: the Data object and the OctetsStream it is marshalled into.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_timeequip_off_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_off_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero_timeequip_off_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_off_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Lua receives the stream returned by Data.Unmarshal, pushed as an object reference.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument, the Data object. Its ToString result goes back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.hero_timeequip_off_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_off_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
