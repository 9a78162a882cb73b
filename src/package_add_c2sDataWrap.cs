/*
 * Lets Lua scripts build and use msg_class.package_add_c2s.Data objects. Register publishes the
 * type to Lua as msg_class.package_add_c2s_Data, and it has to run before scripts refer to that
 * name. Through it Lua reaches three fields, msgid, auth and pageid, and the Marshal, Unmarshal
 * and ToString methods. Every callback follows the same stack rule: the object is in slot 1, an
 * assigned value is in slot 3, and the return value counts the results pushed.
 */
using System;
using LuaInterface;

public class package_add_c2sDataWrap
{
	/// <summary>
	/// "New" routes to the constructor wrapper, and "__tostring" lets Lua's tostring format an
	/// instance through Lua_ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createpackage_add_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Binds msgid, auth and pageid to getter and setter callbacks; no other fields are visible
	/// from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("pageid", get_pageid, set_pageid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createpackage_add_c2sData(IntPtr L)
	{
		// lua_gettop gives the argument count: zero uses the parameterless constructor, one uses
		// the byte constructor, and anything else raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.package_add_c2s.Data obj = new msg_class.package_add_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The single argument is narrowed to byte before it reaches the constructor; for
			// example, New(3.9) passes 3.
			byte type = (byte)LuaScriptMgr.GetNumber(L, 1);
			msg_class.package_add_c2s.Data obj = new msg_class.package_add_c2s.Data(type);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: package_add_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.package_add_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registration ties the Lua name to the C# type along with both tables; "System.Object" is
		// given as the base type.
		LuaScriptMgr.RegisterLib(L, "msg_class.package_add_c2s_Data", typeof(msg_class.package_add_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 must hold a wrapped C# object; otherwise a Lua error is raised, worded by whether
		// the slot holds a table.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		// auth is pushed with PushObject as a reference, unlike msgid and pageid, which are pushed
		// as numbers.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pageid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageid on a nil value");
			}
		}

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		// pageid is pushed as a single numeric result.
		LuaScriptMgr.Push(L, obj.pageid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		// Setters read the value from slot 3; msgid is narrowed to UInt16, and the setter returns
		// 0 because it pushes nothing.
		obj.msgid = (UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		// Slot 3 is converted with GetNetObject to msg_class.http_auth before it is assigned.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pageid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name pageid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index pageid on a nil value");
			}
		}

		msg_class.package_add_c2s.Data obj = (msg_class.package_add_c2s.Data)o;
		// pageid is stored as a byte, so a fractional value such as 4.5 is stored as 4.
		obj.pageid = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// When slot 1 is not a wrapped object, a fixed label is pushed instead of raising an
		// error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.package_add_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments, the instance and an OctetsStream; the stream that Data.Marshal
		// returns becomes the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.package_add_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.package_add_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Same checks as Marshal, but it calls Unmarshal and pushes that method's returned stream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.package_add_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.package_add_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires only the instance in slot 1 and returns the text from its ToString.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.package_add_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.package_add_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
