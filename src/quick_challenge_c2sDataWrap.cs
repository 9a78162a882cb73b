/*
 * Exposes msg_class.quick_challenge_c2s.Data to Lua scripts as the library
 * "msg_class.quick_challenge_c2s_Data". Register hands the regs method table and the fields
 * getter/setter table to LuaScriptMgr.RegisterLib. After that, Lua calls reach the static
 * callbacks below through the Lua state pointer L. Each callback reads its arguments from the Lua
 * stack, acts on the wrapped Data object, pushes any result and returns how many values it pushed.
 * Field accessors find the target object at stack index 1, and setters take the new value from
 * index 3. Numbers cross from Lua as doubles and are cast down to each field's integer type.
 */
using System;
using LuaInterface;

public class quick_challenge_c2sDataWrap
{
    /// <summary>
    /// Each entry pairs the name Lua sees with its callback. "New" leads to the constructor
    /// wrapper, and "__tostring", the Lua metamethod name for string conversion, leads to
    /// Lua_ToString. Marshal, Unmarshal and ToString forward to the Data methods of the same name.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createquick_challenge_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring",  Lua_ToString),
    };

    /// <summary>
    /// Each Lua-visible member name is bound to a getter and a setter, so every one of the six
    /// members can be both read and assigned from Lua.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("levelid", get_levelid, set_levelid),
        new LuaField("costkey", get_costkey, set_costkey),
        new LuaField("activityid", get_activityid, set_activityid),
        new LuaField("signid", get_signid, set_signid),
    };

    /// <summary>
    /// MonoPInvokeCallback marks this static method as a target that native Lua code can call back
    /// into when the code is compiled ahead of time; every callback below carries it for the same
    /// reason.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Createquick_challenge_c2sData(IntPtr L)
    {
        // The number of arguments on the stack picks the overload. Zero builds a default Data,
        // four calls the four-value constructor, and any other count raises a Lua error.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            msg_class.quick_challenge_c2s.Data obj = new msg_class.quick_challenge_c2s.Data();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 4)
        {
            // Lua numbers arrive as doubles and the casts truncate toward zero, so 12.7 becomes
            // 12. The second argument is narrowed to ushort and the other three become uint.
            uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
            ushort arg1 = (ushort)LuaScriptMgr.GetNumber(L, 2);
            uint arg2 = (uint)LuaScriptMgr.GetNumber(L, 3);
            uint arg3 = (uint)LuaScriptMgr.GetNumber(L, 4);
            msg_class.quick_challenge_c2s.Data obj = new msg_class.quick_challenge_c2s.Data(arg0, arg1, arg2, arg3);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // luaL_error raises a Lua error carrying this message, which names the Lua-side method.
        LuaDLL.luaL_error(L, "invalid arguments to method: quick_challenge_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the System.Type object for Data rather than an instance of it.
        LuaScriptMgr.Push(L, typeof(msg_class.quick_challenge_c2s.Data));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // "System.Object" is passed as the base type of the registered library. Scripts can reach
        // New and the fields only after this call has run for the state L.
        LuaScriptMgr.RegisterLib(L, "msg_class.quick_challenge_c2s_Data", typeof(msg_class.quick_challenge_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        // GetLuaObject maps the Lua value at index 1 back to its C# object, and null means none
        // was found. The table test only chooses the error text: a plain Lua table gets "unknown
        // member name", while any other value, such as nil, gets the nil-index message.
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

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // msgid is a plain number, so Push sends it to Lua as a number value.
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

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // auth is an object rather than a number, so PushObject hands Lua a reference to the C#
        // http_auth object itself.
        LuaScriptMgr.PushObject(L, target.auth);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_levelid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name levelid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // levelid is pushed as a Lua number; the null check above guards the cast to Data.
        LuaScriptMgr.Push(L, target.levelid);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_costkey(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name costkey");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index costkey on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // costkey is pushed as a Lua number like msgid.
        LuaScriptMgr.Push(L, target.costkey);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_activityid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name activityid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index activityid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // activityid is pushed as a Lua number.
        LuaScriptMgr.Push(L, target.activityid);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_signid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name signid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index signid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // signid is pushed as a Lua number.
        LuaScriptMgr.Push(L, target.signid);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
    {
        // Setters reuse the getters' lookup and error text. The object comes from index 1, and the
        // value to store is read from index 3.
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

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // The double is cast to ushort, so the fractional part is dropped (5.9 stores 5), and
        // values outside 0 to 65535 do not fit the field.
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

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // GetNetObject converts the Lua value at index 3 into the msg_class.http_auth object that
        // this Data will then hold.
        target.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_levelid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name levelid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index levelid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // levelid is stored as uint, so unlike msgid it keeps values above 65535.
        target.levelid = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_costkey(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name costkey");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index costkey on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // costkey is narrowed to ushort, with the same truncation and range as msgid.
        target.costkey = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_activityid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name activityid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index activityid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // activityid is stored as uint, with fractions dropped.
        target.activityid = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_signid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name signid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index signid on a nil value");
            }
        }

        msg_class.quick_challenge_c2s.Data target = (msg_class.quick_challenge_c2s.Data)obj;
        // signid is stored as uint, with fractions dropped.
        target.signid = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // This serves the __tostring entry. When no C# object is behind index 1, it returns a
        // fixed label naming the library instead of raising an error.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);
        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.quick_challenge_c2s_Data");
        }
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Exactly two arguments are required: the Data object and an OctetsStream. The stream that
        // Data.Marshal returns is pushed back so Lua can keep using it.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.quick_challenge_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quick_challenge_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        // This has the same calling shape as Marshal. Unmarshal runs on self with the given
        // stream, and the stream it returns is pushed back to Lua.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.quick_challenge_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quick_challenge_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        // Exactly one argument, the Data object, is required, and its ToString result is pushed as
        // a Lua string.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.quick_challenge_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.quick_challenge_c2s.Data>(L, 1);
        string o = self.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
