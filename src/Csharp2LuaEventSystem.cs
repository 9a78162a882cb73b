/*
 * Keeps a registry of named events, each holding a list of Lua function names, so C# code can fire
 * an event and have every registered Lua function called with the same arguments.
 * Csharp2LuaEventSystem maps event names to Csharp2LuaEventSystemFunction objects and creates one
 * the first time a name is registered. Each event object calls its function names in registration
 * order through LuaManager._instance.CallMethodLua and collects the results, so that instance must
 * be set before any event fires.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class Csharp2LuaEventSystem
{
    /// <summary>
    /// 名字与事件的键值对
    /// </summary>
    public Dictionary<String, Csharp2LuaEventSystemFunction> luaEvents = new Dictionary<string, Csharp2LuaEventSystemFunction>();

    /// <summary>
    /// 存储最近注册了Lua方法的事件的名字
    /// </summary>
    public string lastRegisterLuaFuncName = String.Empty;

    /// <summary>
    /// 注册一个 Lua 事件
    /// </summary>
    /// <param name="eventName"></param>
    /// <returns></returns>
    public Csharp2LuaEventSystemFunction RegisterLuaEvent(string eventName)
    {
        // Get-or-create: an existing event object is returned unchanged, so calling this again for
        // the same name never drops its registered functions.
        Csharp2LuaEventSystemFunction eventObject = null;
        if (luaEvents.ContainsKey(eventName))
        {
            eventObject = luaEvents[eventName];
        }
        else
        {
            eventObject = new Csharp2LuaEventSystemFunction(eventName);
            luaEvents.Add(eventName, eventObject);
        }
        return eventObject;
    }
    /// <summary>
    /// 注册一个Lua 事件
    /// </summary>
    /// <param name="eventName"></param>
    /// <param name="funcName"></param>
    /// <returns></returns>
    public Csharp2LuaEventSystemFunction RegisterLuaEvent(string eventName, string funcName)
    {
        Csharp2LuaEventSystemFunction eventObject = null;
        if (luaEvents.ContainsKey(eventName))
        {
            eventObject = luaEvents[eventName];
        }
        else
        {
            eventObject = new Csharp2LuaEventSystemFunction(eventName);
            luaEvents.Add(eventName, eventObject);
        }
        // The name is appended even if it is already present, so registering the same function
        // twice makes it run twice per call.
        eventObject.RegisterLuaFunction(funcName);

        // Records the event name, not the function name, and only this overload updates it.
        lastRegisterLuaFuncName = eventName;
        return eventObject;
    }
    /// <summary>
    /// 获取一个事件对象
    /// </summary>
    /// <param name="eventName"></param>
    /// <returns></returns>
    public Csharp2LuaEventSystemFunction GetEvent(string eventName)
    {
        if (luaEvents.ContainsKey(eventName))
        {
            return luaEvents[eventName];
        }
        // Unlike RegisterLuaEvent, an unknown name yields null rather than creating an event.
        return null;
    }
}



public class Csharp2LuaEventSystemFunction
{
    public string eventName = string.Empty;
    /// <summary>
    /// 为了对应Lua 动态function调用方法，在事件触发之前在Lua脚本中创建的匿名方法。Lua中定义的一个匿名function的名字
    /// </summary>
    public List<string> luaFunctions = new List<string>();

    /// <summary>
    /// Holds the results of the latest CallLuaFunc, with one array per function in registration
    /// order.
    /// </summary>
    public List<object[]> luaFunctionReturnValue = new List<object[]>();

    public Csharp2LuaEventSystemFunction(String eventName)
    {
        this.eventName = eventName;
    }

    /// <summary>
    /// 注册Lua中的匿名方法的名字
    /// </summary>
    /// <param name="name"></param>
    public void RegisterLuaFunction(string name)
    {
        luaFunctions.Add(name);
    }

    public void RemoveLuaFunction(string name)
    {
        if (luaFunctions.Count == 0)
        {
            return;
        }
        if (luaFunctions.Contains(name))
        {
            // List.Remove drops only the first match, so a name registered twice still runs once
            // after a single removal.
            luaFunctions.Remove(name);
        }
    }
    public void RemoveLuaFunction()
    {
        luaFunctions.Clear();
        // A new list replaces the cleared one, so any caller still holding the old list sees it
        // emptied.
        luaFunctions = new List<string>();
        
    }
    /// <summary>
    /// 调用注册过的方法
    /// </summary>
    /// <param name="args"></param>
    public List<object[]> CallLuaFunc(params object[] args)
    {
        if (luaFunctions.Count == 0)
        {
            return null;
        }
        // A fresh list is made on each call, so a list returned earlier is not altered by later
        // calls; an entry is null wherever CallMethodLua returns null.
        luaFunctionReturnValue = new List<object[]>();
        for (int i = 0; i < luaFunctions.Count; i++)
        {
            object[] returnValue = LuaManager._instance.CallMethodLua(luaFunctions[i], null, args);
            luaFunctionReturnValue.Add(returnValue);
        }
        return luaFunctionReturnValue;
    }

    
}
