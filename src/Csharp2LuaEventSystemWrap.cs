/*
 * Exposes Csharp2LuaEventSystem to Lua. Register passes regs and fields to
 * LuaScriptMgr.RegisterLib under that name, with System.Object as the base. Lua can create an
 * instance with New, read or replace luaEvents and lastRegisterLuaFuncName, and call
 * RegisterLuaEvent or GetEvent. Both of those push back a Csharp2LuaEventSystemFunction, which Lua
 * then uses through the members Csharp2LuaEventSystemFunctionWrap registers. Every callback reads
 * the instance from slot 1 and returns the number of values it pushed.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Csharp2LuaEventSystemWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("RegisterLuaEvent", new LuaCSFunction(RegisterLuaEvent)),
		new LuaMethod("GetEvent", new LuaCSFunction(GetEvent)),
		new LuaMethod("New", new LuaCSFunction(_CreateCsharp2LuaEventSystem)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
	};
	
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("luaEvents", new LuaCSFunction(get_luaEvents), new LuaCSFunction(set_luaEvents)),
		new LuaField("lastRegisterLuaFuncName", new LuaCSFunction(get_lastRegisterLuaFuncName), new LuaCSFunction(set_lastRegisterLuaFuncName)),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCsharp2LuaEventSystem(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New takes no arguments; any argument makes gettop non-zero and raises the
		// invalid-arguments error.
		if (count == 0)
		{
			Csharp2LuaEventSystem obj = new Csharp2LuaEventSystem();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Csharp2LuaEventSystem.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Csharp2LuaEventSystem));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Csharp2LuaEventSystem", typeof(Csharp2LuaEventSystem), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaEvents(IntPtr L)
	{
		// When slot 1 holds no C# object, a Lua error is raised, and the message depends on
		// whether slot 1 is a table.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index luaEvents on a nil value");
		}
		
		Csharp2LuaEventSystem csharpObj = (Csharp2LuaEventSystem)obj;
		LuaScriptMgr.PushObject(L, csharpObj.luaEvents);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastRegisterLuaFuncName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lastRegisterLuaFuncName");
			else
				LuaDLL.luaL_error(L, "attempt to index lastRegisterLuaFuncName on a nil value");
		}
		
		Csharp2LuaEventSystem csharpObj = (Csharp2LuaEventSystem)obj;
		// lastRegisterLuaFuncName goes through Push, while luaEvents uses PushObject to push the
		// dictionary as a C# object.
		LuaScriptMgr.Push(L, csharpObj.lastRegisterLuaFuncName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaEvents(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaEvents");
			else
				LuaDLL.luaL_error(L, "attempt to index luaEvents on a nil value");
		}
		
		Csharp2LuaEventSystem csharpObj = (Csharp2LuaEventSystem)obj;
		
		// The assigned value must be a C# Dictionary<string, Csharp2LuaEventSystemFunction> read
		// from slot 3, and it replaces the instance's whole map in one assignment.
		csharpObj.luaEvents = LuaScriptMgr.GetNetObject<Dictionary<string, Csharp2LuaEventSystemFunction>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastRegisterLuaFuncName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name lastRegisterLuaFuncName");
			else
				LuaDLL.luaL_error(L, "attempt to index lastRegisterLuaFuncName on a nil value");
		}
		
		Csharp2LuaEventSystem csharpObj = (Csharp2LuaEventSystem)obj;
		
		csharpObj.lastRegisterLuaFuncName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLuaEvent(IntPtr L)
	{
		// Two values select the one-string overload and three select the two-string overload. For
		// example, sys:RegisterLuaEvent("evt", "fn") gives gettop 3 and passes "evt" then "fn".
		// Either way, the returned Csharp2LuaEventSystemFunction is pushed as a single result.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 2)
		{
			Csharp2LuaEventSystem obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystem>(L, 1);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			Csharp2LuaEventSystemFunction o = obj.RegisterLuaEvent(arg0);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		else if (count == 3)
		{
			Csharp2LuaEventSystem obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystem>(L, 1);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
			Csharp2LuaEventSystemFunction o = obj.RegisterLuaEvent(arg0, arg1);
			LuaScriptMgr.PushObject(L, o);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Csharp2LuaEventSystem.RegisterLuaEvent");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEvent(IntPtr L)
	{
		// Exactly the instance and one name string are required; the Csharp2LuaEventSystemFunction
		// that GetEvent returns is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Csharp2LuaEventSystem obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystem>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		Csharp2LuaEventSystemFunction o = obj.GetEvent(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
