/*
 * Binds msg_class.quickbuy_c2s.Data into Lua under the name "msg_class.quickbuy_c2s_Data".
 * Register passes the regs and fields tables to LuaScriptMgr.RegisterLib, and Lua then reaches
 * these static callbacks through the state pointer L. Each callback pulls its arguments off the
 * Lua stack, pushes any result and returns the count it pushed. Getters and setters find the Data
 * object at stack index 1, and setters read the new value from index 3. Numbers arrive as Lua
 * doubles and are cast to each field's integer type.
 */
using System;
using LuaInterface;

public class quickbuy_c2sDataWrap
{
    /// <summary>
    /// "New" leads to the constructor wrapper and "__tostring" to Lua_ToString. Marshal, Unmarshal
    /// and ToString forward to the Data methods of the same name.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createquickbuy_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring",  Lua_ToString),
    };

    /// <summary>
    /// Four members are exposed, and each has both a getter and a setter.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("mallid", get_mallid, set_mallid),
        new LuaField("buynum", get_buynum, set_buynum),
    };

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Createquickbuy_c2sData(IntPtr L)
    {
        // The argument count picks the constructor. Zero builds a default Data, two uses the
        // two-value overload, and any other count raises a Lua error naming New.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            msg_class.quickbuy_c2s.Data obj = new msg_class.quickbuy_c2s.Data();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2)
        {
            // The first value becomes ushort and the second uint. For example, New(3.8, 10) passes
            // 3 and 10, since the casts truncate toward zero.
            ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
            uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
            msg_class.quickbuy_c2s.Data obj = new msg_class.quickbuy_c2s.Data(arg0, arg1);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: quickbuy_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the System.Type object for Data, not an instance of it.
        LuaScriptMgr.Push(L, typeof(msg_class.quickbuy_c2s.Data));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Registers the library with "System.Object" as its base type name. Scripts can use it
        // only after this has run for L.
        LuaScriptMgr.RegisterLib(L, "msg_class.quickbuy_c2s_Data", typeof(msg_class.quickbuy_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        // A null result means no C# object backs index 1. A Lua table there gets "unknown member
        // name", and any other value gets the nil-index message.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        LuaScriptMgr.Push(L, target.msgid);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_auth(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // auth is a reference type, so PushObject gives Lua the http_auth object itself rather
        // than a number.
        LuaScriptMgr.PushObject(L, target.auth);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_mallid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mallid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mallid on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // mallid is pushed as a Lua number.
        LuaScriptMgr.Push(L, target.mallid);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_buynum(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buynum");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buynum on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // buynum is pushed as a Lua number.
        LuaScriptMgr.Push(L, target.buynum);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
    {
        // The setters share this lookup. The value to assign comes from index 3, not index 2.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // msgid is cast to ushort, dropping any fractional part.
        target.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_auth(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // GetNetObject turns the Lua value at index 3 into the http_auth object stored in this
        // Data.
        target.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_mallid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name mallid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index mallid on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // mallid is stored as ushort, so 12.9 stores 12, and values above 65535 do not fit the
        // field.
        target.mallid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_buynum(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name buynum");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index buynum on a nil value");
            }
        }

        msg_class.quickbuy_c2s.Data target = (msg_class.quickbuy_c2s.Data)obj;
        // buynum is stored as uint, so it keeps values above 65535 that mallid cannot hold.
        target.buynum = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // This backs __tostring. If no C# object is found at index 1, it returns a fixed label
        // naming the library instead of failing.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.quickbuy_c2s_Data");
        }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Exactly two arguments are required: the Data object, then an OctetsStream. The stream
        // returned by Data.Marshal is pushed back to the caller.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.quickbuy_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quickbuy_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        // Unmarshal takes the same two arguments as Marshal, runs on self with the stream, and
        // pushes the returned stream.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.quickbuy_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quickbuy_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        // Exactly one argument, the Data object, is required, and its ToString text is pushed as a
        // Lua string.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.quickbuy_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quickbuy_c2s.Data>(L, 1);
        string o = self.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
