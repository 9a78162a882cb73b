/*
 * Binds msg_class.kb_updatehp_c2s.Data to Lua. Scripts can create instances, get and set msgid,
 * auth, heroid and hp, and run the object's Marshal and Unmarshal against an OctetsStream.
 * Register passes the regs and fields tables to LuaScriptMgr.RegisterLib. Each static callback
 * then works only on the Lua stack L, and its int return gives the number of pushed results. Every
 * accessor first resolves slot 1 to the wrapped instance and raises a Lua error mentioning the
 * field when that fails.
 */
using System;
using LuaInterface;

public class kb_updatehp_c2sDataWrap
{
	public kb_updatehp_c2sDataWrap()
	{
	}

	/// <summary>
	/// New is the factory that dispatches on argument count. __tostring is the lenient metamethod,
	/// and ToString the strict one-argument method.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createkb_updatehp_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	/// <summary>
	/// The four fields: msgid, heroid and hp are written as ushort, while auth carries an object.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid)),
		new LuaField("hp", new LuaCSFunction(get_hp), new LuaCSFunction(set_hp)),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createkb_updatehp_c2sData(IntPtr L)
	{
		// Dispatch on stack height: 0 gives a default instance and 2 forwards two numbers. Any
		// other count (1, 3, ...) raises "invalid arguments".
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.kb_updatehp_c2s.Data obj = new msg_class.kb_updatehp_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Both arguments are cast to ushort, the type the heroid and hp setters use. For
			// example, 70000 does not fit in 0..65535 and will not arrive as passed.
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
			ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kb_updatehp_c2s.Data obj = new msg_class.kb_updatehp_c2s.Data(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: kb_updatehp_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.kb_updatehp_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registered under msg_class.kb_updatehp_c2s_Data, the nested class name with the dot
		// replaced by an underscore, with System.Object given as the base.
		LuaScriptMgr.RegisterLib(L, "msg_class.kb_updatehp_c2s_Data", typeof(msg_class.kb_updatehp_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// When slot 1 does not resolve to an instance, a table is reported as having no such
		// member and any other value as nil indexing.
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		// auth is object-valued, hence PushObject rather than the numeric Push used by the other
		// getters.
		LuaScriptMgr.PushObject(L, obj.auth);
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hp on a nil value");
			}
		}

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.hp);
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		// The instance is at slot 1 and the value at slot 3. The setter returns 0 because it
		// pushes nothing.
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		// Slot 3 is converted to msg_class.http_auth before being stored.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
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

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		obj.heroid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hp on a nil value");
			}
		}

		msg_class.kb_updatehp_c2s.Data obj = (msg_class.kb_updatehp_c2s.Data)o;
		// hp is stored as ushort, so only 0..65535 survives the cast unchanged.
		obj.hp = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Serves as the __tostring metamethod. It does not raise for a missing instance, and falls
		// back to a fixed label instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.kb_updatehp_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Requires exactly two arguments, instance then stream, and pushes the stream returned by
		// the instance's Marshal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_updatehp_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_updatehp_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Same argument contract as Marshal; the stream returned by Unmarshal becomes the single
		// result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_updatehp_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_updatehp_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Strict counterpart of Lua_ToString: the argument count must be exactly one.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kb_updatehp_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_updatehp_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
