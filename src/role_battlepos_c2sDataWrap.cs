/*
 * Binds msg_class.role_battlepos_c2s.Data to Lua under the name msg_class.role_battlepos_c2s_Data
 * once Register is called. It exposes Marshal, Unmarshal, ToString, a New constructor and get/set
 * accessors for msgid, auth and pos. Every callback works on the Lua stack at L: the target object
 * comes from slot 1, a setter's new value comes from slot 3, and the return value tells Lua how
 * many results were pushed.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

public class role_battlepos_c2sDataWrap
{
	/// <summary>
	/// Method table handed to RegisterLib; each entry binds a Lua name to one static callback in
	/// this class.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createrole_battlepos_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};
	/// <summary>
	/// Accessor table; Lua reads and writes of msgid, auth and pos go through these getter and
	/// setter pairs.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("pos", get_pos, set_pos),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createrole_battlepos_c2sData(IntPtr L)
	{
		// New dispatches on the argument count. No arguments uses the default constructor with an
		// empty pos list, one argument treats slot 1 as a List of battlepos, and two or more raise
		// the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.role_battlepos_c2s.Data obj = new msg_class.role_battlepos_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// Slot 1 must hold a wrapped List<battlepos>. The constructor stores whatever list
			// this returns as pos.
			List<msg_class.battlepos> arg0 = LuaScriptMgr.GetNetObject<List<msg_class.battlepos>>(L, 1);
			msg_class.role_battlepos_c2s.Data obj = new msg_class.role_battlepos_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: role_battlepos_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.role_battlepos_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The last argument names System.Object as the base type for the registered library.
		LuaScriptMgr.RegisterLib(L, "msg_class.role_battlepos_c2s_Data", typeof(msg_class.role_battlepos_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// Null here means slot 1 did not resolve to a wrapped object. The message tells a plain
		// table apart from nil or any other value.
		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pos");
			else
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		LuaScriptMgr.PushObject(L, obj.pos);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		// Narrows the Lua number to UInt16. A msgid other than 521 is still written by Marshal,
		// but Unmarshal of that data then throws SystemException.
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_pos(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name pos");
			else
				LuaDLL.luaL_error(L, "attempt to index pos on a nil value");
		}

		msg_class.role_battlepos_c2s.Data obj = (msg_class.role_battlepos_c2s.Data)o;
		// Replaces the whole list with the value at slot 3; the previous list object is not
		// modified.
		obj.pos = LuaScriptMgr.GetNetObject<List<msg_class.battlepos>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// __tostring handler. Unlike ToString, it skips the argument-count check and returns a
		// fixed label when slot 1 has no C# object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
			LuaScriptMgr.Push(L, obj.ToString());
		else
			LuaScriptMgr.Push(L, "Table: msg_class.role_battlepos_c2s_Data");

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_battlepos_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.role_battlepos_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Requires exactly two arguments, the Data and an OctetsStream. The fields are filled from
		// the stream, and the same stream is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_battlepos_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.role_battlepos_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.role_battlepos_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.role_battlepos_c2s.Data>(L, 1);
		var o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
