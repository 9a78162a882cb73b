/*
 * Exposes Csharp2LuaEventSystemFunction to Lua. Register hands the method table regs and the field
 * table fields to LuaScriptMgr.RegisterLib under that class name, with System.Object as the base.
 * Lua code can then construct instances with New, read and write the three fields, and call the
 * three instance methods. Each callback reads its arguments from the Lua stack of L, with slot 1
 * holding the object, calls the matching C# member and pushes any result. It returns the number of
 * values pushed, as the Lua C function convention requires.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class Csharp2LuaEventSystemFunctionWrap
{
	/// <summary>
	/// Each entry pairs the name Lua calls with its static callback; New maps to the constructor
	/// callback rather than to an instance method.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("RegisterLuaFunction", new LuaCSFunction(RegisterLuaFunction)),
		new LuaMethod("RemoveLuaFunction", new LuaCSFunction(RemoveLuaFunction)),
		new LuaMethod("CallLuaFunc", new LuaCSFunction(CallLuaFunc)),
		new LuaMethod("New", new LuaCSFunction(_CreateCsharp2LuaEventSystemFunction)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType))
	};
	
	/// <summary>
	/// Each field pairs a getter callback with a setter callback; both fetch the instance from slot
	/// 1, and setters take the new value from slot 3.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("eventName", new LuaCSFunction(get_eventName), new LuaCSFunction(set_eventName)),
		new LuaField("luaFunctions", new LuaCSFunction(get_luaFunctions), new LuaCSFunction(set_luaFunctions)),
		new LuaField("luaFunctionReturnValue", new LuaCSFunction(get_luaFunctionReturnValue), new LuaCSFunction(set_luaFunctionReturnValue)),
	};

	/// <summary>
	/// MonoPInvokeCallback marks the static method as usable from native code as a LuaCSFunction.
	/// Only a single string argument is accepted, so New("OnClick") leaves gettop at 1 and pushes
	/// one new object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateCsharp2LuaEventSystemFunction(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 1)
		{
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 1);
			Csharp2LuaEventSystemFunction obj = new Csharp2LuaEventSystemFunction(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Any other count, such as zero or two arguments, ends here; luaL_error raises a Lua error
		// instead of handing a result back.
		LuaDLL.luaL_error(L, "invalid arguments to method: Csharp2LuaEventSystemFunction.New");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Csharp2LuaEventSystemFunction));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Csharp2LuaEventSystemFunction", typeof(Csharp2LuaEventSystemFunction), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_eventName(IntPtr L)
	{
		// GetLuaObject yields null when slot 1 holds no C# object; the error message then
		// separates a plain Lua table (unknown member) from nil or other values.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name eventName");
			else
				LuaDLL.luaL_error(L, "attempt to index eventName on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		LuaScriptMgr.Push(L, csharpObj.eventName);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaFunctions(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaFunctions");
			else
				LuaDLL.luaL_error(L, "attempt to index luaFunctions on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		// luaFunctions is pushed with PushObject as a C# object, whereas eventName goes through
		// Push.
		LuaScriptMgr.PushObject(L, csharpObj.luaFunctions);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_luaFunctionReturnValue(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaFunctionReturnValue");
			else
				LuaDLL.luaL_error(L, "attempt to index luaFunctionReturnValue on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		LuaScriptMgr.PushObject(L, csharpObj.luaFunctionReturnValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_eventName(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name eventName");
			else
				LuaDLL.luaL_error(L, "attempt to index eventName on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		
		// Slot 3 holds the assigned value; slot 2 is not read.
		csharpObj.eventName = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaFunctions(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaFunctions");
			else
				LuaDLL.luaL_error(L, "attempt to index luaFunctions on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		
		csharpObj.luaFunctions = LuaScriptMgr.GetNetObject<List<string>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_luaFunctionReturnValue(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name luaFunctionReturnValue");
			else
				LuaDLL.luaL_error(L, "attempt to index luaFunctionReturnValue on a nil value");
		}
		
		Csharp2LuaEventSystemFunction csharpObj = (Csharp2LuaEventSystemFunction)obj;
		
		csharpObj.luaFunctionReturnValue = LuaScriptMgr.GetNetObject<List<object[]>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterLuaFunction(IntPtr L)
	{
		// CheckArgsCount requires exactly two values: the instance in slot 1 and, in slot 2, the
		// string passed on to RegisterLuaFunction.
		LuaScriptMgr.CheckArgsCount(L, 2);
		Csharp2LuaEventSystemFunction obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystemFunction>(L, 1);
		System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
		obj.RegisterLuaFunction(arg0);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RemoveLuaFunction(IntPtr L)
	{
		// The argument count picks the overload. obj:RemoveLuaFunction() gives 1 and calls the
		// parameterless one, while obj:RemoveLuaFunction("name") gives 2 and passes the string.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 1)
		{
			Csharp2LuaEventSystemFunction obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystemFunction>(L, 1);
			obj.RemoveLuaFunction();
			return 0;
		}
		else if (count == 2)
		{
			Csharp2LuaEventSystemFunction obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystemFunction>(L, 1);
			System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
			obj.RemoveLuaFunction(arg0);
			return 0;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: Csharp2LuaEventSystemFunction.RemoveLuaFunction");
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CallLuaFunc(IntPtr L)
	{
		// No count check is made, and every value after the instance is gathered. For example,
		// obj:CallLuaFunc(1, "x") gives gettop 3, so count - 1 = 2 values from slot 2 onward form
		// the object array, and the returned List<object[]> is pushed as one C# object.
		int count = LuaDLL.lua_gettop(L);
		Csharp2LuaEventSystemFunction obj = LuaScriptMgr.GetNetObject<Csharp2LuaEventSystemFunction>(L, 1);
		System.Object[] arg0 = LuaScriptMgr.GetParamsObject(L, 2, count - 1);
		List<System.Object[]> o = obj.CallLuaFunc(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
}
