using System;
using LuaInterface;

public class EventSystemManagerWrap
{
    /// <summary>
    /// Names Lua scripts see, each paired with the C# callback that handles it. "New" maps to the
    /// constructor wrapper. Register passes this table to RegisterLib.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Contain", Contain),
        new LuaMethod("RegesterEvent", RegesterEvent),
        new LuaMethod("ExcuteEvent", ExcuteEvent),
        new LuaMethod("RemoveEvent", RemoveEvent),
        new LuaMethod("IsHasKey", IsHasKey),
        new LuaMethod("ClearAllEvent", ClearAllEvent),
        new LuaMethod("reset", reset),
        new LuaMethod("New", _CreateEventSystemManager),
        new LuaMethod("GetClassType", GetClassType),
	};

    /// <summary>
    /// Left empty, so Lua gets methods only and no fields or properties.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
	};

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateEventSystemManager(IntPtr L)
    {
        // This is the number of arguments on the Lua stack. New accepts only the zero-argument
        // form.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            
            EventSystemManager obj = new EventSystemManager();
            LuaScriptMgr.Push(L, obj);
            // A Lua C function returns how many values it pushed, here the one new instance.
            return 1;
        }
		
		// Any call to New with arguments raises a Lua error instead of building an object.
		LuaDLL.luaL_error(L, "invalid arguments to method: EventSystemManager.New");
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the Type object itself, not an instance.
        LuaScriptMgr.Push(L, typeof(EventSystemManager));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Exposes the class to Lua under the global name EventSystemManager. The last argument
        // names the generic singleton base as a type-name string.
        LuaScriptMgr.RegisterLib(L, "EventSystemManager", typeof(EventSystemManager), regs, fields, "Singleton`1[EventSystemManager]");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Contain(IntPtr L)
    {
        // Slot 1 holds the instance (a colon call) and slot 2 the event name. Exactly two
        // arguments are required.
        LuaScriptMgr.CheckArgsCount(L, 2);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool o = obj.Contain(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RegesterEvent(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 3);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // Slot 3 is read as the .NET handler object to store under the name in slot 2.
        EventSystemManager.EventSystemAction arg1 = LuaScriptMgr.GetNetObject<EventSystemManager.EventSystemAction>(L, 3);
        obj.RegesterEvent(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ExcuteEvent(IntPtr L)
    {
        // There is no count check here. Every argument after the name is collected into the params
        // array.
        int count = LuaDLL.lua_gettop(L);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        // The args start at slot 3 and take count minus 2 values. For obj:ExcuteEvent("hit", 5,
        // "x"), count is 4, so two values, 5 and "x", are passed.
        object[] arg1 = LuaScriptMgr.GetParamsObject(L, 3, count - 2);
        obj.ExcuteEvent(arg0, arg1);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int RemoveEvent(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        // With two arguments, everything registered under the name is removed. With three, only
        // the given handler is removed. Any other count is a Lua error.
        if (count == 2)
        {
            EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            obj.RemoveEvent(arg0);
            return 0;
        }
        else if (count == 3)
        {
            EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
            string arg0 = LuaScriptMgr.GetLuaString(L, 2);
            EventSystemManager.EventSystemAction arg1 = LuaScriptMgr.GetNetObject<EventSystemManager.EventSystemAction>(L, 3);
            obj.RemoveEvent(arg0, arg1);
            return 0;
        }
        
		LuaDLL.luaL_error(L, "invalid arguments to method: EventSystemManager.RemoveEvent");
		return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int IsHasKey(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        string arg0 = LuaScriptMgr.GetLuaString(L, 2);
        bool o = obj.IsHasKey(arg0);
        LuaScriptMgr.Push(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ClearAllEvent(IntPtr L)
    {
        // Only the instance is taken, with no further arguments.
        LuaScriptMgr.CheckArgsCount(L, 1);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        obj.ClearAllEvent();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int reset(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        EventSystemManager obj = LuaScriptMgr.GetNetObject<EventSystemManager>(L, 1);
        // Like ClearAllEvent, this needs only the instance and returns nothing to Lua.
        obj.reset();
        return 0;
    }
}
