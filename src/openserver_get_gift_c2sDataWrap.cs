/*
 * Binds the message type openserver_get_gift_c2s.Data to Lua under the name
 * msg_class.openserver_get_gift_c2s_Data. New builds an instance either empty or from two numbers,
 * a UInt64 and a byte, that match the types of roleid and day. Lua can then read and write msgid,
 * auth, roleid and day through the field table, and call Marshal or Unmarshal with an
 * OctetsStream. Each returned stream is pushed back as one value. Field callbacks take the
 * instance from stack index 1, and setters take the new value from index 3. Numeric setters narrow
 * Lua's double values with plain casts.
 */
using System;
using LuaInterface;
using msg_class;

public class openserver_get_gift_c2sDataWrap
{
    /// <summary>
    /// __tostring is the Lua metamethod for printing. ToString is a normal method that needs a
    /// bound instance.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createopenserver_get_gift_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString),
    };

    /// <summary>
    /// Four fields. auth is an object, and the other three are numbers of different widths: ushort,
    /// ulong and byte.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("roleid", get_roleid, set_roleid),
        new LuaField("day", get_day, set_day),
    };

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createopenserver_get_gift_c2sData(IntPtr L)
    {
        // New chooses its path by argument count alone. Zero arguments give a default instance,
        // two go to the UInt64 and byte constructor, and any other count raises an error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            openserver_get_gift_c2s.Data obj = new openserver_get_gift_c2s.Data();
            LuaScriptMgr.PushObject(L, obj );
            return 1;
        }
        else if (count == 2)
        {
            // Lua numbers are doubles, which are exact for integers only up to 2^53. A larger id
            // may already have changed before this cast; for example, 2^53 + 1 arrives as 2^53.
            UInt64 arg0 = (UInt64)LuaScriptMgr.GetNumber(L, 1);
            // The byte cast drops fractions, so 7.5 becomes 7. Values outside 0 to 255 are not
            // checked here.
            byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 2);
            openserver_get_gift_c2s.Data obj = new openserver_get_gift_c2s.Data(arg0, arg1);
            LuaScriptMgr.PushObject(L, obj );
            return 1;
        }
        else
        {
            // One argument, or three or more, all land here.
            LuaDLL.luaL_error(L, "invalid arguments to method: openserver_get_gift_c2s.Data.New");
        }
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(openserver_get_gift_c2s.Data));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "msg_class.openserver_get_gift_c2s_Data", typeof(openserver_get_gift_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        // Getters and setters below repeat this check. A null object at index 1 raises either an
        // unknown-member error for a table or a nil-index error for anything else.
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

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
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

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        // auth goes through PushObject, while the three numeric fields use Push.
        LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_roleid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name roleid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
            }
        }

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.roleid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_day(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name day");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index day on a nil value");
            }
        }

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.day);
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

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        // The ushort cast truncates toward zero, so 40.8 stores 40. No range check is made.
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

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        // The http_auth at index 3 replaces the current auth object.
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_roleid(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name roleid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
            }
        }

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        // The same 2^53 limit as in New applies, because the id reaches C# as a double before the
        // ulong cast.
        obj.roleid = (ulong)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_day(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name day");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index day on a nil value");
            }
        }

        openserver_get_gift_c2s.Data obj = (openserver_get_gift_c2s.Data)o;
        // The byte cast truncates, so 3.9 stores 3. Values outside 0 to 255 are not rejected here.
        obj.day = (byte)LuaScriptMgr.GetNumber(L, 3);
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
            // Used when index 1 has no bound object, so printing still returns a label that names
            // the type.
            LuaScriptMgr.Push(L, "Table: msg_class.openserver_get_gift_c2s_Data");
        }

        return 1;
    }
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Exactly two arguments: the instance and the OctetsStream. The stream returned by the
        // instance's Marshal becomes the single result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        openserver_get_gift_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.openserver_get_gift_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        // Same layout as Marshal, but it calls the instance's Unmarshal and pushes its returned
        // stream.
        LuaScriptMgr.CheckArgsCount(L, 2);
        openserver_get_gift_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.openserver_get_gift_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        // Pushes the instance's own string form. It has no fallback, so index 1 must hold a bound
        // instance.
        LuaScriptMgr.CheckArgsCount(L, 1);
        openserver_get_gift_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.openserver_get_gift_c2s.Data>(L, 1);
        string o = obj.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
