/*
 * Binds msg_class.kb_study_skill_c2s.Data to Lua so scripts can build it, read and write its five
 * fields, and serialize it to or from an OctetsStream. Register hands the method table regs and
 * the field table fields to LuaScriptMgr.RegisterLib under one name. Every other member is a
 * LuaCSFunction callback that reads its arguments off the Lua stack L and returns how many results
 * it pushed. All field accessors share one guard: slot 1 must resolve to a wrapped instance,
 * otherwise a Lua error names the field.
 */
using System;
using LuaInterface;

public class kb_study_skill_c2sDataWrap
{
	public kb_study_skill_c2sDataWrap()
	{
	}

	/// <summary>
	/// Script-visible names mapped to callbacks. New maps to the count-dispatched factory.
	/// __tostring is the metamethod Lua's tostring uses, while ToString is a plain method that
	/// insists on exactly one argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createkb_study_skill_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	/// <summary>
	/// Each entry pairs a field name with its getter, which pushes one result, and its setter,
	/// which pushes none.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("roleid", new LuaCSFunction(get_roleid), new LuaCSFunction(set_roleid)),
		new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid)),
		new LuaField("skillid", new LuaCSFunction(get_skillid), new LuaCSFunction(set_skillid)),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createkb_study_skill_c2sData(IntPtr L)
	{
		// The overload is chosen purely by how many values are on the stack. With 0 a default
		// instance is built and with 3 the numbers are passed on; any other count (1, 2, 4, ...)
		// raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.kb_study_skill_c2s.Data obj = new msg_class.kb_study_skill_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Arguments are narrowed with explicit casts to long, ushort and uint, the same types
			// the roleid, heroid and skillid setters use. A value outside ushort's 0..65535 or
			// uint's 0..4294967295 will not arrive unchanged.
			long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
			ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 2);
			uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
			msg_class.kb_study_skill_c2s.Data obj = new msg_class.kb_study_skill_c2s.Data(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: kb_study_skill_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the System.Type of the wrapped class as the single result.
		LuaScriptMgr.Push(L, typeof(msg_class.kb_study_skill_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name flattens the nested type name, putting an underscore where the dot would
		// be. regs and fields are static initialisers, so C# has filled them before this static
		// method reads them.
		LuaScriptMgr.RegisterLib(L, "msg_class.kb_study_skill_c2s_Data", typeof(msg_class.kb_study_skill_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the object being indexed. A failed lookup is split into two diagnostics: a
		// Lua table gets "unknown member name", and any other value is reported as indexing nil.
		// The same guard opens every getter and setter below.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		// auth holds an object (set_auth stores an msg_class.http_auth), so it goes through
		// PushObject while the numeric fields use Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skillid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.skillid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		// Setters take the target from slot 1 and the new value from slot 3, and return 0 because
		// they push nothing. The ushort cast means only 0..65535 is kept as given.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		// GetNetObject converts slot 3 to msg_class.http_auth, and the result replaces the stored
		// reference.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		// Cast to long, the same type as the first argument of the three-argument New.
		obj.roleid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		obj.heroid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_skillid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skillid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skillid on a nil value");
			}
		}

		msg_class.kb_study_skill_c2s.Data obj = (msg_class.kb_study_skill_c2s.Data)o;
		// uint here matches the third argument of the three-argument New.
		obj.skillid = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// The metamethod path does no argument-count check. When slot 1 does not resolve to an
		// object, it returns a fixed label instead of raising an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.kb_study_skill_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required: the payload in slot 1 and the stream in slot 2. The
		// stream returned by the object's Marshal is pushed back as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_study_skill_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_study_skill_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_study_skill_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_study_skill_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal follows the same two-argument contract as Marshal, and the stream returned by
		// the object's Unmarshal becomes the result.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument is accepted, and the string comes from calling ToString on the
		// converted object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kb_study_skill_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_study_skill_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
