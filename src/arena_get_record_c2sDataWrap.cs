/// <summary>
/// Exposes msg_class.arena_get_record_c2s.Data to Lua scripts. Register hands the method table regs
/// and the field table fields to LuaScriptMgr.RegisterLib under one library name, and Lua calls
/// then reach the static callbacks here with the Lua state pointer L. Each callback reads its
/// arguments from the Lua stack and either works on the C# object found in slot 1 or builds a new
/// one. It then pushes any result and returns how many values it pushed. The fields msgid and auth
/// are read and written through paired getter and setter callbacks, while Marshal and Unmarshal
/// pass the object and an OctetsStream through to the object's own methods.
/// </summary>
public class arena_get_record_c2sDataWrap
{
	/// <summary>
	/// Method table given to RegisterLib, where each entry binds a Lua-visible name to a callback.
	/// New is bound to the constructor callback, and __tostring is bound to Lua_ToString so that
	/// Lua's tostring gets fallback text when no object is found.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.Marshal)),
		new LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.Unmarshal)),
		new LuaMethod("ToString", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.ToString)),
		new LuaMethod("New", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap._Createarena_get_record_c2sData)),
		new LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.GetClassType)),
		new LuaMethod("__tostring", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.Lua_ToString))
	};

	/// <summary>
	/// Field table in which each entry pairs one getter and one setter callback for a member of the
	/// wrapped Data object.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.get_msgid), new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.set_msgid)),
		new LuaField("auth", new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.get_auth), new LuaInterface.LuaCSFunction(arena_get_record_c2sDataWrap.set_auth))
	};

	/// <summary>
	/// The MonoPInvokeCallback attribute lets this static method be handed to native Lua as a C
	/// function pointer under ahead-of-time compilation, and every callback below carries it for
	/// the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _Createarena_get_record_c2sData(System.IntPtr L)
	{
		// lua_gettop gives the argument count, and only a call with no arguments builds an object,
		// so New() succeeds while New(1) raises a Lua error.
		int num = LuaInterface.LuaDLL.lua_gettop(L);
		if (num == 0)
		{
			msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = new msg_class.arena_get_record_c2s.Data();
			LuaScriptMgr.PushObject(L, arena_get_record_c2sData);
			// Returns 1 because exactly one value, the new object, was pushed.
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: arena_get_record_c2s.Data.New");
		}
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arena_get_record_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_get_record_c2s_Data", typeof(msg_class.arena_get_record_c2s.Data), arena_get_record_c2sDataWrap.regs, arena_get_record_c2sDataWrap.fields, "System.Object");
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_msgid(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed. When it does not resolve to a C# object, the
		// error text depends on whether the value there is a plain Lua table or something else,
		// such as nil.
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
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = (msg_class.arena_get_record_c2s.Data)obj;
		// msgid is pushed as a plain value with Push, whereas auth below is pushed as an object
		// with PushObject.
		LuaScriptMgr.Push(L, arena_get_record_c2sData.msgid);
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
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = (msg_class.arena_get_record_c2s.Data)obj;
		LuaScriptMgr.PushObject(L, arena_get_record_c2sData.auth);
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
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = (msg_class.arena_get_record_c2s.Data)obj;
		// Setters read the new value from stack slot 3 rather than slot 2. The Lua number is
		// narrowed to ushort here, so msgid can only hold 0 to 65535, and the callback returns 0
		// because it pushes nothing.
		arena_get_record_c2sData.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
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
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = (msg_class.arena_get_record_c2s.Data)obj;
		arena_get_record_c2sData.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// When slot 1 is not a wrapped object, a fixed label naming the Lua library is pushed
			// instead of raising an error.
			LuaScriptMgr.Push(L, "Table: msg_class.arena_get_record_c2s_Data");
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Marshal(System.IntPtr L)
	{
		// Exactly two arguments are required, with the Data object in slot 1 and the OctetsStream
		// in slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_get_record_c2s.Data>(L, 1);
		OctetsStream octetsStream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Lua receives the stream that the object's Marshal returns, pushed as the single result.
		OctetsStream o = arena_get_record_c2sData.Marshal(octetsStream);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_get_record_c2s.Data>(L, 1);
		OctetsStream octetsStream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arena_get_record_c2sData.Unmarshal(octetsStream);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToString(System.IntPtr L)
	{
		// Unlike Lua_ToString, this requires exactly one argument that is a Data object and has no
		// fallback text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_get_record_c2s.Data arena_get_record_c2sData = LuaScriptMgr.GetNetObject<msg_class.arena_get_record_c2s.Data>(L, 1);
		string o = arena_get_record_c2sData.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
