/*
 * Exposes msg_class.gate_server to Lua. Register passes the callback tables regs and fields to
 * LuaScriptMgr.RegisterLib under the name msg_class.gate_server, with System.Object as the base.
 * Each callback reads its inputs from the Lua stack L, calls the matching member of the C# object,
 * pushes any result and returns how many values it pushed. Register has to run on a Lua state
 * before scripts there can call New, Marshal or Unmarshal, or use the serverid and attrs fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LuaInterface;


public class gate_serverWrap
{
	/// <summary>
	/// These are the names scripts call. New builds an instance, and __tostring is the metamethod
	/// Lua uses when it turns a wrapped object into text.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{		
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Creategate_server),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("serverid", get_serverid, set_serverid),
		new LuaField("attrs", get_attrs, set_attrs),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Creategate_server(IntPtr L)
	{
		// The argument count picks the constructor. No arguments gives a default instance, and two
		// give serverid and attrs. Any other count, such as one, falls through to the error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{			
			msg_class.gate_server obj = new msg_class.gate_server();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{			
			// The Lua number is cast to UInt16, so a fractional id like 7.9 becomes 7. Only values
			// from 0 to 65535 fit.
			System.UInt16 arg0 = (System.UInt16)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.List<msg_class.kv> arg1 = (System.Collections.Generic.List<msg_class.kv>)LuaScriptMgr.GetNetObject(L, 2, typeof(System.Collections.Generic.List<msg_class.kv>));
			msg_class.gate_server obj = new msg_class.gate_server(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}		
		// luaL_error raises a Lua error instead of returning normally. The return 0 only satisfies
		// the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: gate_server.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.gate_server));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.gate_server", typeof(msg_class.gate_server), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_serverid(IntPtr L)
	{
		// Slot 1 holds the object being indexed. When no C# object is found there, the message
		// tells a plain Lua table apart from nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverid");
			else
				LuaDLL.luaL_error(L, "attempt to index serverid on a nil value");
		}

		msg_class.gate_server obj = (msg_class.gate_server)o;
        LuaScriptMgr.Push(L, obj.serverid);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name attrs");
			else
				LuaDLL.luaL_error(L, "attempt to index attrs on a nil value");
		}

		msg_class.gate_server obj = (msg_class.gate_server)o;		
        // Unlike serverid, which is pushed as a number, the attrs list goes through PushObject as
        // a C# object.
        LuaScriptMgr.PushObject(L, obj.attrs);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_serverid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name serverid");
			else
				LuaDLL.luaL_error(L, "attempt to index serverid on a nil value");
		}

		msg_class.gate_server obj = (msg_class.gate_server)o;		
        // The assigned value is read from slot 3, while the object stays in slot 1. It is cast to
        // UInt16 exactly as in New.
        obj.serverid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attrs(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name attrs");
			else
				LuaDLL.luaL_error(L, "attempt to index attrs on a nil value");
		}

		msg_class.gate_server obj = (msg_class.gate_server)o;		
		// The value in slot 3 is requested as List<kv>, the same type the two-argument New
		// accepts.
		obj.attrs = (System.Collections.Generic.List<msg_class.kv>)LuaScriptMgr.GetNetObject(L, 3, typeof(System.Collections.Generic.List<msg_class.kv>));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// When slot 1 holds no C# object, a fixed label naming the class is pushed instead of
		// raising an error.
		if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
		else
            LuaScriptMgr.Push(L, "Table: msg_class.gate_server");

        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required: the object, then the OctetsStream. The stream
		// returned by Marshal is pushed back as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.gate_server obj = (msg_class.gate_server)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.gate_server));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// This has the same argument rules and result as Marshal, but it calls the object's
		// Unmarshal.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.gate_server obj = (msg_class.gate_server)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.gate_server));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// This needs exactly one argument, unlike __tostring, which accepts a missing object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.gate_server obj = (msg_class.gate_server)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.gate_server));
		System.String o = obj.ToString();
        LuaScriptMgr.Push(L, o);
		return 1;
	}
}
