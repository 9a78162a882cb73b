/*
 * Lets Lua scripts build and edit msg_class.get_monthcard_reward_c2s.Data, published by Register
 * as msg_class.get_monthcard_reward_c2s_Data. Three fields are exposed through getter and setter
 * pairs: msgid, auth and chargeid. Marshal and Unmarshal pass the object and an OctetsStream to
 * the C# methods of the same name and hand back the returned stream. Each callback reads its
 * arguments from the Lua stack and reports how many values it pushed. Register must run on a Lua
 * state before scripts there can use the type.
 */
using UnityEngine;
using System;
using LuaInterface;


public class get_monthcard_reward_c2sDataWrap
{
	/// <summary>
	/// These are the script-callable entries. New accepts zero or one argument, and __tostring
	/// serves Lua's text conversion.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{		
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createget_monthcard_reward_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry binds a field name to its getter and setter so scripts can read and assign the
	/// field directly.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("chargeid", get_chargeid, set_chargeid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createget_monthcard_reward_c2sData(IntPtr L)
	{
		// The number of stack values decides the form. Zero makes a default Data, and one passes a
		// UInt16 to the single-argument constructor. Two or more raise the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{			
			msg_class.get_monthcard_reward_c2s.Data obj = new msg_class.get_monthcard_reward_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{			
			// The Lua number is truncated to UInt16, so 5.8 becomes 5. Keep the value in the range
			// 0 to 65535.
			System.UInt16 arg0 = (System.UInt16)LuaScriptMgr.GetNumber(L, 1);
			msg_class.get_monthcard_reward_c2s.Data obj = new msg_class.get_monthcard_reward_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}		
		// luaL_error raises a Lua error, so return 0 is never the real outcome of a bad call.
		LuaDLL.luaL_error(L, "invalid arguments to method: get_monthcard_reward_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.get_monthcard_reward_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.get_monthcard_reward_c2s_Data", typeof(msg_class.get_monthcard_reward_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// A null object means slot 1 has no C# Data behind it. A plain table gets the "unknown
		// member" message, and anything else is reported as nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;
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
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;		
        // auth is an http_auth object, so it goes through PushObject, while msgid and chargeid are
        // pushed as numbers.
        LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chargeid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name chargeid");
			else
				LuaDLL.luaL_error(L, "attempt to index chargeid on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;
        // chargeid is pushed as a plain number, like msgid.
        LuaScriptMgr.Push(L, obj.chargeid);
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
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;		
        // The new value is at slot 3, with the object at slot 1. It is cast to UInt16, so
        // fractions are dropped.
        obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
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
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;		
		// Slot 3 is requested as http_auth.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject(L, 3, typeof(msg_class.http_auth));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chargeid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name chargeid");
			else
				LuaDLL.luaL_error(L, "attempt to index chargeid on a nil value");
		}

		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)o;		
        // chargeid is also cast to UInt16, so 300.9 stores 300. Keep ids within 0 to 65535.
        obj.chargeid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// Without a C# object in slot 1, this pushes a fixed label using the registered name
		// instead of failing.
		if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
		else
            LuaScriptMgr.Push(L, "Table: msg_class.get_monthcard_reward_c2s_Data");

        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required: the Data, then the OctetsStream. The stream returned
		// by Marshal is pushed as the one result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_monthcard_reward_c2s.Data));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This is the same pattern as Marshal, calling Unmarshal on the object with the given
		// stream.
		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_monthcard_reward_c2s.Data));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument, the Data itself, is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_monthcard_reward_c2s.Data obj = (msg_class.get_monthcard_reward_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_monthcard_reward_c2s.Data));
		System.String o = obj.ToString();
        LuaScriptMgr.Push(L, o);
		return 1;
	}
}
