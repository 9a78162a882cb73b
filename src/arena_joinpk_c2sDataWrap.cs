/// <summary>
/// Exposes msg_class.arena_joinpk_c2s.Data to Lua. Register passes regs and fields to
/// LuaScriptMgr.RegisterLib, and from then on Lua calls reach the static callbacks here with the
/// Lua state pointer L. The constructor callback picks an overload by argument count, building
/// either an empty object or one filled from roleid, targetid, roleno and targetno in that order.
/// Six fields are reachable through getter and setter pairs, each of which resolves the object in
/// stack slot 1, raises a Lua error when it is missing, and then reads or writes one member.
/// Marshal and Unmarshal forward the object and an OctetsStream to the object's own methods and
/// hand the returned stream back to Lua.
/// </summary>
public class arena_joinpk_c2sDataWrap
{
	/// <summary>
	/// Lua-visible method names. New is routed to the argument-count dispatcher below, and
	/// __tostring is routed to Lua_ToString, which tolerates a missing object.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.Marshal)),
		new LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.Unmarshal)),
		new LuaMethod("ToString", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.ToString)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap._Createarena_joinpk_c2sData)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.GetClassType)),
		new LuaMethod("__tostring", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.Lua_ToString))
	};

	/// <summary>
	/// Each name maps to one getter and one setter below. msgid and auth match the two fields of
	/// the record request wrapper, while the other four exist only on this message.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_msgid), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_msgid)),
		new LuaField("auth", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_auth), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_auth)),
		new LuaField("roleid", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_roleid), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_roleid)),
		new LuaField("targetid", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_targetid), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_targetid)),
		new LuaField("roleno", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_roleno), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_roleno)),
		new LuaField("targetno", new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.get_targetno), new LuaInterface.LuaCSFunction(arena_joinpk_c2sDataWrap.set_targetno))
	};

	/// <summary>
	/// Builds a Data object for Lua's New and returns the count of pushed values, which is 1 on
	/// success.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createarena_joinpk_c2sData(System.IntPtr L)
	{
		// The argument count selects the overload: 0 builds a default object, 4 builds a filled
		// one, and any other count, such as 2 or 5, raises a Lua error.
		int num = LuaInterface.LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = new msg_class.arena_joinpk_c2s.Data();
			LuaScriptMgr.PushObject(L, arena_joinpk_c2sData);
			return 1;
		}
		else
		if (num == 4)
		{
			// Arguments are positional, so New(1001, 2002, 1, 3) sets roleid 1001, targetid 2002,
			// roleno 1 and targetno 3. The two ids are cast to long and the two numbers to ushort.
			long roleid_ = (long)LuaScriptMgr.GetNumber(L, 1);
			long targetid_ = (long)LuaScriptMgr.GetNumber(L, 2);
			// roleno and targetno are 16-bit unsigned, so values meant for them should lie between
			// 0 and 65535.
			ushort roleno_ = (ushort)LuaScriptMgr.GetNumber(L, 3);
			ushort targetno_ = (ushort)LuaScriptMgr.GetNumber(L, 4);
			msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = new msg_class.arena_joinpk_c2s.Data(roleid_, targetid_, roleno_, targetno_);
			LuaScriptMgr.PushObject(L, arena_joinpk_c2sData);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: arena_joinpk_c2s.Data.New");
		}
		// Only the error branch reaches this return, and 0 tells Lua that nothing was pushed.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type of Data itself, not an instance, so Lua can obtain the type
		// without constructing an object.
		LuaScriptMgr.Push(L, typeof(msg_class.arena_joinpk_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L)
	{
		// The library name uses an underscore where the C# nested type uses a dot, and
		// System.Object is given as the base type name.
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_joinpk_c2s_Data", typeof(msg_class.arena_joinpk_c2s.Data), arena_joinpk_c2sDataWrap.regs, arena_joinpk_c2sDataWrap.fields, "System.Object");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_msgid(System.IntPtr L)
	{
		// Every accessor below starts with the same check, which requires slot 1 to resolve to a
		// C# object. A plain Lua table there yields an unknown-member error, and anything else
		// yields an index-on-nil error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// msgid goes to Lua as a number through Push.
		LuaScriptMgr.Push(L, arena_joinpk_c2sData.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_auth(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// auth is an http_auth object, so it goes through PushObject rather than Push.
		LuaScriptMgr.PushObject(L, arena_joinpk_c2sData.auth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_roleid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// roleid and targetid are long members and go through Push like the other numeric fields.
		LuaScriptMgr.Push(L, arena_joinpk_c2sData.roleid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_targetid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		LuaScriptMgr.Push(L, arena_joinpk_c2sData.targetid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_roleno(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name roleno");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index roleno on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// roleno is a ushort member and is pushed as a plain number.
		LuaScriptMgr.Push(L, arena_joinpk_c2sData.roleno);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_targetno(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetno");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetno on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		LuaScriptMgr.Push(L, arena_joinpk_c2sData.targetno);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_msgid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// The new value is taken from stack slot 3 and narrowed to ushort. This setter pushes
		// nothing, so it returns 0.
		arena_joinpk_c2sData.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_auth(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// auth is read from slot 3 as an http_auth through GetNetObject, the same call that
		// Marshal and Unmarshal use for their typed arguments.
		arena_joinpk_c2sData.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_roleid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// roleid takes the Lua number from slot 3 cast to long, the same conversion that the
		// four-argument New applies to its first argument.
		arena_joinpk_c2sData.roleid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_targetid(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetid");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetid on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// targetid mirrors roleid and is cast to long, as New does with its second argument.
		arena_joinpk_c2sData.targetid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_roleno(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name roleno");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index roleno on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		// roleno and targetno are 16-bit, matching the ushort conversion in New, so New(…, 1, 3)
		// and setting roleno = 1, targetno = 3 leave the same values.
		arena_joinpk_c2sData.roleno = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_targetno(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null)
		{
			LuaInterface.LuaTypes luaTypes = LuaInterface.LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name targetno");
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index targetno on a nil value");
			}
		}
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = (msg_class.arena_joinpk_c2s.Data)obj;
		arena_joinpk_c2sData.targetno = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Used as the __tostring metamethod. It prints the object's own ToString when slot 1
		// resolves to one, otherwise a fixed label.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arena_joinpk_c2s_Data");
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Marshal(System.IntPtr L)
	{
		// Requires exactly two arguments, with the Data object in slot 1 and the target
		// OctetsStream in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_joinpk_c2s.Data>(L, 1);
		OctetsStream octetsStream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The stream returned by the object's Marshal becomes the single result pushed to Lua.
		OctetsStream o = arena_joinpk_c2sData.Marshal(octetsStream);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_joinpk_c2s.Data>(L, 1);
		OctetsStream octetsStream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The object's Unmarshal receives the stream from slot 2, and its returned stream is
		// pushed as the single result.
		OctetsStream o = arena_joinpk_c2sData.Unmarshal(octetsStream);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToString(System.IntPtr L)
	{
		// Requires exactly one Data argument. Unlike Lua_ToString, it has no fallback label when
		// the argument is missing.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_joinpk_c2s.Data arena_joinpk_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_joinpk_c2s.Data>(L, 1);
		string o = arena_joinpk_c2sData.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
