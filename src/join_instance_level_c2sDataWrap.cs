/*
 * Exposes msg_class.join_instance_level_c2s.Data to Lua. Register hands the regs and fields tables
 * to LuaScriptMgr.RegisterLib, and Lua calls then reach the static callbacks below. Each callback
 * reads its arguments from the Lua stack through L, works on one Data object, and returns how many
 * values it pushed back. Field getters and setters follow one pattern: find the C# object in slot
 * 1, raise a Lua error if there is none, then read or write a single member. Register has to run
 * before any script uses the name it publishes.
 */
using System;
using UnityEngine;
using LuaInterface;

public class join_instance_level_c2sDataWrap
{
	/// <summary>
	/// Method table for RegisterLib. "New" maps to the constructor callback and "__tostring"
	/// installs Lua_ToString as a metamethod; the other entries keep the names of the callbacks
	/// they call.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createjoin_instance_level_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Property table: each entry pairs a Lua-visible name with its getter and setter, so reading
	/// or assigning obj.levelid in Lua runs get_levelid or set_levelid.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("levelid", get_levelid, set_levelid),
		new LuaField("costkey", get_costkey, set_costkey),
		new LuaField("activityid", get_activityid, set_activityid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createjoin_instance_level_c2sData(IntPtr L)
	{
		// The argument count alone picks the overload. Zero arguments build a default Data, and
		// three build Data from a UInt32, a UInt16 and a UInt32. Any other count, such as one or
		// two, raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.join_instance_level_c2s.Data obj = new msg_class.join_instance_level_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Lua numbers arrive as doubles and the casts truncate toward zero, so New(5, 2.9, 9)
			// becomes Data(5, 2, 9). In C#'s default unchecked context, values outside the target
			// range give an unspecified result.
			System.UInt32 arg0 = (System.UInt32)LuaScriptMgr.GetNumber(L, 1);
			System.UInt16 arg1 = (System.UInt16)LuaScriptMgr.GetNumber(L, 2);
			System.UInt32 arg2 = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
			msg_class.join_instance_level_c2s.Data obj = new msg_class.join_instance_level_c2s.Data(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error instead of returning, so the return 0 below only
			// satisfies the C# compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: join_instance_level_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.join_instance_level_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name replaces the dot between the nested type names with an underscore, and
		// "System.Object" is passed as the base name.
		LuaScriptMgr.RegisterLib(L, "msg_class.join_instance_level_c2s_Data", typeof(msg_class.join_instance_level_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the receiver. This null check must come before the cast below, because the
		// cast and the member read need a real object. A table in slot 1 is reported as an unknown
		// member, and any other value as a nil index.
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

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		LuaScriptMgr.Push(L, self.msgid);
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

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		// Unlike the numeric getters, which use Push, auth holds an object reference and goes back
		// through PushObject.
		LuaScriptMgr.PushObject(L, self.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name levelid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		LuaScriptMgr.Push(L, self.levelid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_costkey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name costkey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index costkey on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		LuaScriptMgr.Push(L, self.costkey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_activityid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activityid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activityid on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		LuaScriptMgr.Push(L, self.activityid);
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

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		// Setters take the new value from slot 3, leave slot 2 unread, and return 0 because they
		// push nothing. msgid narrows to UInt16, so a value above 65535 is out of range for the
		// cast.
		self.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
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

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		// auth is read as a msg_class.http_auth through GetNetObject rather than as a number.
		self.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name levelid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		self.levelid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_costkey(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name costkey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index costkey on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		self.costkey = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_activityid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name activityid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index activityid on a nil value");
			}
		}

		msg_class.join_instance_level_c2s.Data self = (msg_class.join_instance_level_c2s.Data)o;
		self.activityid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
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
			// Used when slot 1 holds no C# object, so __tostring still returns a string naming the
			// registered type.
			LuaScriptMgr.Push(L, "Table: msg_class.join_instance_level_c2s_Data");
		}

        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Requires exactly two arguments: the Data in slot 1 and an OctetsStream in slot 2. It
		// pushes whatever stream Data.Marshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.join_instance_level_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.join_instance_level_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.join_instance_level_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.join_instance_level_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Same argument checks and slots as Marshal, but it calls Data.Unmarshal and pushes the
		// stream that call returns.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Method-call form of the string conversion. Unlike __tostring, it requires exactly one
		// argument and has no fallback text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.join_instance_level_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.join_instance_level_c2s.Data>(L, 1);
		string str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
