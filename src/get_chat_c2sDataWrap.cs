/*
 * Lets Lua scripts create and use msg_class.get_chat_c2s.Data. Register publishes the type under
 * the flat name msg_class.get_chat_c2s_Data, with System.Object as the base. Scripts reach msgid
 * and auth through the getter and setter pairs in fields, and reach Marshal, Unmarshal, ToString
 * and New through regs. Every callback takes its inputs from the Lua stack and returns the number
 * of values it pushed, so the C# instance itself holds all state.
 */
using UnityEngine;
using System;
using LuaInterface;


public class get_chat_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{		
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createget_chat_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createget_chat_c2sData(IntPtr L)
	{
		// Only the no-argument form exists here. Passing any argument, even a msgid, ends in the
		// error below.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{			
			msg_class.get_chat_c2s.Data obj = new msg_class.get_chat_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}		
		// luaL_error raises a Lua error, so the following return 0 is only there to satisfy the
		// compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: get_chat_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.get_chat_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.get_chat_c2s_Data", typeof(msg_class.get_chat_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 should hold the wrapped Data object. If it does not, the error text separates a
		// Lua table from nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)o;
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

		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)o;		
        // auth holds an http_auth object, so it is pushed through PushObject rather than as a
        // number.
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
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)o;		
        // The new value sits in slot 3. The cast keeps only the whole part, so 12.6 stores 12, and
        // the value must stay within the UInt16 range 0 to 65535.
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

		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)o;		
		// The value in slot 3 is requested as http_auth, the type GetNetObject is asked for.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject(L, 3, typeof(msg_class.http_auth));
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// When no C# object is behind slot 1, a fixed label with the registered name is pushed
		// instead of an error.
		if (obj != null)
            LuaScriptMgr.Push(L, obj.ToString());
		else
            LuaScriptMgr.Push(L, "Table: msg_class.get_chat_c2s_Data");

        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are needed: the Data object and an OctetsStream. The stream
		// Marshal returns becomes the only result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_chat_c2s.Data));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// These are the same checks as Marshal, but the object's Unmarshal is called instead.
		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_chat_c2s.Data));
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject(L, 2, typeof(OctetsStream));
		OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument is allowed. Use __tostring when slot 1 may lack a C# object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_chat_c2s.Data obj = (msg_class.get_chat_c2s.Data)LuaScriptMgr.GetNetObject(L, 1, typeof(msg_class.get_chat_c2s.Data));
		System.String o = obj.ToString();
        LuaScriptMgr.Push(L, o);
		return 1;
	}
}
