/*
 * Binds msg_class.arena_get_list_c2s.Data for Lua. Register publishes the method table and four
 * field accessors under the name msg_class.arena_get_list_c2s_Data. Each callback takes its inputs
 * from the Lua stack and returns the number of results it pushed. New accepts either no arguments
 * or two numbers, which it passes to the two-argument constructor. The field getters and setters
 * read or replace msgid, auth, roleid and rankno on the object in slot 1. Marshal and Unmarshal
 * pass that object and an OctetsStream to the object's own methods.
 */
using System;
using LuaInterface;

public class arena_get_list_c2sDataWrap
{
	public arena_get_list_c2sDataWrap() { }

	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createarena_get_list_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// roleid is stored as Int64, while msgid and rankno are UInt16; these types decide the casts
	/// in the setters.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("roleid", get_roleid, set_roleid),
		new LuaField("rankno", get_rankno, set_rankno),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createarena_get_list_c2sData(IntPtr L)
	{
		// The argument count picks the constructor: zero builds a default object, and two pass
		// slot 1 as a long and slot 2 as a ushort, so New(1001, 3) calls Data(1001, 3). One
		// argument, or three, falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.arena_get_list_c2s.Data obj = new msg_class.arena_get_list_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Both casts truncate toward zero, so a value of 7.5 in slot 1 becomes 7.
			long arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
			ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 2);
			msg_class.arena_get_list_c2s.Data obj = new msg_class.arena_get_list_c2s.Data(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: arena_get_list_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arena_get_list_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_get_list_c2s_Data", typeof(msg_class.arena_get_list_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// When slot 1 is not a bound object, its Lua type chooses the error text: a plain table
		// gets "unknown member name", and any other value is reported as indexing nil.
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		// auth is an object, so it is pushed with PushObject, while the numeric members use Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_rankno(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{ 
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rankno");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rankno on a nil value");
			}
		}

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.rankno);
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		// The new value comes from slot 3 and is cast to UInt16, dropping any fraction.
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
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

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		// roleid is read as a Lua number and cast to Int64, which drops the fraction, so 42.9
		// stores 42.
		obj.roleid = (System.Int64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_rankno(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null) 
		{ 
			LuaTypes t = LuaDLL.lua_type(L, 1);
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rankno");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rankno on a nil value");
			}
		}

		msg_class.arena_get_list_c2s.Data obj = (msg_class.arena_get_list_c2s.Data)o;
		// rankno uses the same UInt16 cast as msgid, so 2.6 stores 2.
		obj.rankno = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// A bound object gives its own ToString text; any other value in slot 1 gets the fixed
			// label naming the Lua class.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arena_get_list_c2s_Data");
		}

		return 1;
	}



	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required, the message in slot 1 and the OctetsStream in slot
		// 2, matching data:Marshal(stream).
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_list_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_get_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_list_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The value pushed back is the stream returned by Data.Unmarshal, not the message object.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Unlike __tostring, this requires exactly one argument and resolves it through
		// GetNetObject rather than falling back to a label.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_get_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_get_list_c2s.Data>(L, 1);
		string str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
