/// <summary>
/// Exposes msg_class.buy_physical_c2s.Data to Lua through the LuaInterface binding. Register passes
/// the regs method table and a fields table with two members, msgid and auth, to RegisterLib under
/// the name msg_class.buy_physical_c2s_Data. Callbacks read arguments from the Lua stack of state L
/// and return the number of values they push. The getters and setters call CheckTarget first, which
/// raises a Lua error when slot 1 holds no wrapped object.
/// </summary>
public class buy_physical_c2sDataWrap
{
	static public LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[]
	{
		new LuaInterface.LuaMethod("Marshal", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.Marshal)),
		new LuaInterface.LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.Unmarshal)),
		new LuaInterface.LuaMethod("ToString", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.ToString)),
		new LuaInterface.LuaMethod("New", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap._Createbuy_physical_c2sData)),
		new LuaInterface.LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.GetClassType)),
		new LuaInterface.LuaMethod("__tostring", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.Lua_ToString)),
	};

	/// <summary>
	/// Only msgid and auth are reachable from scripts as fields.
	/// </summary>
	static LuaInterface.LuaField[] fields = new LuaInterface.LuaField[]
	{
		new LuaInterface.LuaField("msgid", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.get_msgid), new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.set_msgid)),
		new LuaInterface.LuaField("auth", new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.get_auth), new LuaInterface.LuaCSFunction(buy_physical_c2sDataWrap.set_auth)),
	};

	/// <summary>
	/// Only the zero-argument form exists: any other argument count raises a Lua error, so scripts
	/// set msgid and auth through the field setters after calling New.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createbuy_physical_c2sData(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.buy_physical_c2s.Data obj = new msg_class.buy_physical_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: buy_physical_c2s.Data.New");
		}

		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.buy_physical_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.buy_physical_c2s_Data", typeof(msg_class.buy_physical_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// Silent for a non-null object; otherwise a table in slot 1 gets the unknown member error, and
	/// any other value gets the index-on-nil error naming the member.
	/// </summary>
	static void CheckTarget(System.IntPtr L, object o, string name)
	{
		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name " + name);
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
			}
		}
	}

	/// <summary>
	/// Reads the object from slot 1, checks and casts it, then pushes the member as one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_msgid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "msgid");
		msg_class.buy_physical_c2s.Data obj = (msg_class.buy_physical_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "auth");
		msg_class.buy_physical_c2s.Data obj = (msg_class.buy_physical_c2s.Data)o;
		// auth goes out through PushObject as an object reference, unlike the numeric msgid.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	/// <summary>
	/// The new value comes from slot 3, slot 2 is not read, and 0 results are returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_msgid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "msgid");
		msg_class.buy_physical_c2s.Data obj = (msg_class.buy_physical_c2s.Data)o;
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "auth");
		msg_class.buy_physical_c2s.Data obj = (msg_class.buy_physical_c2s.Data)o;
		// auth is taken as an http_auth object through GetNetObject, not converted from a number.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	/// <summary>
	/// A wrapped object yields its own ToString text; with no object in slot 1 the fixed
	/// library-name string is pushed instead.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.buy_physical_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Takes exactly the Data object and an OctetsStream, and pushes the stream returned by the
	/// object's Marshal.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.buy_physical_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_physical_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same contract as Marshal, but calls Unmarshal on the object and pushes the stream it
	/// returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.buy_physical_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_physical_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Requires exactly one argument and pushes that object's ToString text, with no fallback
	/// branch for a missing object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.buy_physical_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_physical_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
