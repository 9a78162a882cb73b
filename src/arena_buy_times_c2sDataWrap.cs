/*
 * Exposes msg_class.arena_buy_times_c2s.Data to Lua scripts. Register passes the regs method table
 * and the fields accessor table to LuaScriptMgr.RegisterLib under the Lua name
 * msg_class.arena_buy_times_c2s_Data, with System.Object as the base. Each callback reads its
 * arguments from the Lua stack, works on the bound C# object and returns the number of values it
 * pushed back. A script can create an instance with New, set msgid and auth through the field
 * accessors, and hand it with an OctetsStream to Marshal or Unmarshal.
 */
using System;
using LuaInterface;

public class arena_buy_times_c2sDataWrap
{
	public arena_buy_times_c2sDataWrap() { }

	/// <summary>
	/// The first string of each entry is the name Lua code uses, so New reaches the creator below
	/// and __tostring is the metamethod Lua uses when it turns the object into text.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createarena_buy_times_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Getter and setter pairs for the two data members; each one checks slot 1 before touching the
	/// object.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createarena_buy_times_c2sData(IntPtr L)
	{
		// lua_gettop gives the argument count, and only New() with no arguments builds an object;
		// any other count, such as New(5), reaches the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.arena_buy_times_c2s.Data obj = new msg_class.arena_buy_times_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: arena_buy_times_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arena_buy_times_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_buy_times_c2s_Data", typeof(msg_class.arena_buy_times_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// GetLuaObject gives null when slot 1 is not a bound C# object, and the Lua type then
		// picks the message: a table means the member was looked up on a plain table, and anything
		// else is reported as indexing nil.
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

		msg_class.arena_buy_times_c2s.Data obj = (msg_class.arena_buy_times_c2s.Data)o;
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

		msg_class.arena_buy_times_c2s.Data obj = (msg_class.arena_buy_times_c2s.Data)o;
		// auth is an object rather than a number, so it goes through PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.auth);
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

		msg_class.arena_buy_times_c2s.Data obj = (msg_class.arena_buy_times_c2s.Data)o;
		// The assigned value is read from slot 3, and the cast drops any fraction, so assigning
		// 12.9 stores 12.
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

		msg_class.arena_buy_times_c2s.Data obj = (msg_class.arena_buy_times_c2s.Data)o;
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// A bound object reports its own ToString text, while anything else in slot 1, such as
			// the class table, gets the fixed label.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arena_buy_times_c2s_Data");
		}

		return 1;
	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required, the message in slot 1 and the stream in slot 2,
		// which matches a colon call such as data:Marshal(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		// The stream returned by Data.Marshal is pushed back as the single result, so the script
		// can keep using it.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_buy_times_c2s.Data>(L, 1);
		string str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
