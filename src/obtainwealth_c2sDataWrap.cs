/*
 * Binds the message type obtainwealth_c2s.Data to Lua under the name
 * msg_class.obtainwealth_c2s_Data. Lua can create an empty instance with New, read and write its
 * msgid and auth fields, and call Marshal and Unmarshal. Those two pass an OctetsStream through to
 * the instance and return the stream the instance gives back. Field callbacks take the instance
 * from stack index 1, and setters take the new value from index 3. Printing goes through
 * __tostring, which falls back to a fixed label when index 1 holds no C# object.
 */
using System;
using LuaInterface;
using msg_class;

public class obtainwealth_c2sDataWrap
{
    /// <summary>
    /// __tostring is the Lua metamethod name, so Lua's tostring and print reach Lua_ToString. The
    /// plain ToString entry is an ordinary method call that requires a bound instance.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createobtainwealth_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString),
    };

    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
    };

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createobtainwealth_c2sData(IntPtr L)
    {
        // Only the zero-argument form exists. Passing any argument makes New raise an error
        // instead of ignoring the extra values.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            obtainwealth_c2s.Data obj = new obtainwealth_c2s.Data();
            LuaScriptMgr.PushObject(L, obj );
            return 1;
        }
        else
        {
            LuaDLL.luaL_error(L, "invalid arguments to method: obtainwealth_c2s.Data.New");
        }
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(obtainwealth_c2s.Data));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "msg_class.obtainwealth_c2s_Data", typeof(obtainwealth_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        // Every accessor in this file uses this lookup. A null result means index 1 is not a bound
        // instance, and the error raised depends on whether a table or something else is there.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }

        obtainwealth_c2s.Data obj = (obtainwealth_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_auth(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }

        obtainwealth_c2s.Data obj = (obtainwealth_c2s.Data)o;
        // auth, an http_auth, goes through PushObject, while msgid is pushed as a number through
        // Push.
        LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }

        obtainwealth_c2s.Data obj = (obtainwealth_c2s.Data)o;
        // Lua numbers are doubles, and this cast truncates toward zero, so assigning 5.9 stores 5.
        // Nothing here checks the range before narrowing to ushort.
        obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_auth(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }

        obtainwealth_c2s.Data obj = (obtainwealth_c2s.Data)o;
        // The value at index 3 is fetched as an http_auth and replaces the current auth object.
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            // Used when index 1 has no bound object, so printing still produces a string naming
            // the type.
            LuaScriptMgr.Push(L, "Table: msg_class.obtainwealth_c2s_Data");
        }

        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Requires the instance and an OctetsStream. The pushed result is whatever stream the
        // instance's Marshal returns.
        LuaScriptMgr.CheckArgsCount(L, 2);
        obtainwealth_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.obtainwealth_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        obtainwealth_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.obtainwealth_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Calls the instance's Unmarshal with the stream at index 2 and returns its result to Lua
        // as one value.
        OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Unlike Lua_ToString, this path has no fallback label and needs a bound instance at index
        // 1.
        obtainwealth_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.obtainwealth_c2s.Data>(L, 1);
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
