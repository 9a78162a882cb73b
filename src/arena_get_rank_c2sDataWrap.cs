/*
 * Makes msg_class.arena_get_rank_c2s.Data usable from Lua. Register publishes the method table and
 * the accessors for msgid, auth and page under the name msg_class.arena_get_rank_c2s_Data, with
 * System.Object as the base. Each callback reads from the Lua stack and returns the number of
 * values it pushed. New builds an instance either with no arguments or with one number for the
 * one-argument constructor. Marshal and Unmarshal forward the object in slot 1 and an OctetsStream
 * in slot 2 to the object's own methods.
 */
using System;
using LuaInterface;

public class arena_get_rank_c2sDataWrap
{
	public arena_get_rank_c2sDataWrap() { }

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createarena_get_rank_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// page is a UInt16, like msgid, so its setter uses the same cast.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("page", get_page, set_page),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createarena_get_rank_c2sData(IntPtr L)
	{
		// The argument count selects the constructor: zero gives a default object, and one goes to
		// Data(ushort), so New(2) calls Data(2). Two or more arguments reach the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.arena_get_rank_c2s.Data obj = new msg_class.arena_get_rank_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The cast truncates, so New(4.8) passes 4.
			ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
			msg_class.arena_get_rank_c2s.Data obj = new msg_class.arena_get_rank_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: arena_get_rank_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arena_get_rank_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_get_rank_c2s_Data", typeof(msg_class.arena_get_rank_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// A null result means slot 1 is not a bound object; a plain table is reported as an
		// unknown member, and any other value as indexing nil.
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

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		// auth is pushed with PushObject because it is an object, not a number.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_page(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{ 
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name page");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index page on a nil value");
			}
		}

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		// page goes back to Lua as a number through Push, like msgid.
		LuaScriptMgr.Push(L, obj.page);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		// The assigned value is read from slot 3, and the UInt16 cast drops any fraction.
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_page(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{ 
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name page");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index page on a nil value");
			}
		}

		msg_class.arena_get_rank_c2s.Data obj = (msg_class.arena_get_rank_c2s.Data)o;
		// The setter returns 0 because it pushes nothing; page is replaced by the truncated value
		// from slot 3, so 5.9 stores 5.
		obj.page = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// A bound object gives its own ToString text; anything else in slot 1 gets the fixed
			// label.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arena_get_rank_c2s_Data");
		}

		return 1;
	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Two arguments are required, the message in slot 1 and the stream in slot 2, as in
		// data:Marshal(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_rank_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_rank_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_rank_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_rank_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal takes the same two arguments and pushes the stream returned by Data.Unmarshal.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument is required here, unlike the __tostring callback, which also
		// accepts values that are not bound objects.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_get_rank_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_rank_c2s.Data>(L, 1);
		string str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
