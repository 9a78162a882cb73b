// Stand-in for the uLua kit (namespace LuaInterface): the delegate, attribute, enum, structs and the three
// LuaDLL calls the generated *Wrap classes use, over the native Lua 5.4 of KeraLua.
using System;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL, LUA_TBOOLEAN, LUA_TLIGHTUSERDATA, LUA_TNUMBER, LUA_TSTRING,
        LUA_TTABLE, LUA_TFUNCTION, LUA_TUSERDATA, LUA_TTHREAD
    }

    public struct LuaMethod
    {
        public string name;
        public LuaCSFunction func;
        public LuaMethod(string name, LuaCSFunction func) { this.name = name; this.func = func; }
    }

    public struct LuaField
    {
        public string name;
        public LuaCSFunction getter, setter;
        public LuaField(string name, LuaCSFunction getter, LuaCSFunction setter) { this.name = name; this.getter = getter; this.setter = setter; }
    }

    // Raised by luaL_error and the argument checks; the dispatcher turns it into a Lua error.
    public class LuaScriptException : Exception
    {
        public LuaScriptException(string message) : base(message) { }
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L) { return KeraLua.Lua.FromIntPtr(L).GetTop(); }
        public static LuaTypes lua_type(IntPtr L, int index) { return (LuaTypes)(int)KeraLua.Lua.FromIntPtr(L).Type(index); }
        // Never longjmps through C# frames: throws, and LuaScriptMgr's dispatcher raises the Lua error.
        public static int luaL_error(IntPtr L, string message) { throw new LuaScriptException(message); }
    }
}

// Two wraps name these without LuaInterface.
public struct LuaMethod
{
    public string name;
    public LuaInterface.LuaCSFunction func;
    public LuaMethod(string name, LuaInterface.LuaCSFunction func) { this.name = name; this.func = func; }
}

public struct LuaField
{
    public string name;
    public LuaInterface.LuaCSFunction getter, setter;
    public LuaField(string name, LuaInterface.LuaCSFunction getter, LuaInterface.LuaCSFunction setter) { this.name = name; this.getter = getter; this.setter = setter; }
}
