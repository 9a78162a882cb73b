/*
 * Lets Lua scripts build and use msg_class.ow_ten_c2s.Data objects. Register publishes the type as
 * msg_class.ow_ten_c2s_Data and must run before scripts use that name. Lua then reaches two
 * fields, msgid and auth, plus Marshal, Unmarshal and ToString. Unlike the sibling wrappers, New
 * here accepts no arguments at all.
 */
using System;
using LuaInterface;

public class ow_ten_c2sDataWrap
{
	/// <summary>
	/// Lua-callable functions; "__tostring" sends tostring on an instance to Lua_ToString, and
	/// "New" goes to the constructor wrapper.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createow_ten_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Only msgid and auth are bound, each with its own getter and setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createow_ten_c2sData(IntPtr L)
	{
		// An object is built only when no arguments are passed; calling New with one or more
		// arguments raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.ow_ten_c2s.Data obj = new msg_class.ow_ten_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: ow_ten_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.ow_ten_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.ow_ten_c2s_Data", typeof(msg_class.ow_ten_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// A null result means slot 1 is not a wrapped C# object, and the error message then
		// depends on whether that slot is a Lua table.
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

		msg_class.ow_ten_c2s.Data obj = (msg_class.ow_ten_c2s.Data)o;
		// Pushes the numeric msgid as one result.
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

		msg_class.ow_ten_c2s.Data obj = (msg_class.ow_ten_c2s.Data)o;
		// auth goes back to Lua as an object reference through PushObject.
		LuaScriptMgr.PushObject(L, obj.auth);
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

		msg_class.ow_ten_c2s.Data obj = (msg_class.ow_ten_c2s.Data)o;
		// The new value is taken from slot 3 and narrowed to UInt16.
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

		msg_class.ow_ten_c2s.Data obj = (msg_class.ow_ten_c2s.Data)o;
		// Slot 3 must convert to msg_class.http_auth through GetNetObject before assignment.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Falls back to a fixed label when slot 1 is not a wrapped object, so no error is raised.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.ow_ten_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Needs exactly the instance and an OctetsStream, then returns the stream that Marshal
		// gives back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.ow_ten_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.ow_ten_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Same argument rule as Marshal, but calls Unmarshal on the instance.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.ow_ten_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.ow_ten_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Accepts only the instance and returns its ToString text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.ow_ten_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.ow_ten_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
