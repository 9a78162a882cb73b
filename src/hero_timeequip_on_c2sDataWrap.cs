/*
 * Exposes msg_class.hero_timeequip_on_c2s.Data to Lua through static callbacks that receive the
 * raw Lua state pointer. Register hands two tables to LuaScriptMgr.RegisterLib under one Lua name:
 * the method table regs and the accessor table fields. The callbacks read their arguments from the
 * Lua stack by position, push any results back onto it, and return how many values they pushed.
 * The class keeps no per-object state, so each accessor looks up the Data instance at stack slot 1
 * again on every call.
 */
using System;
using LuaInterface;

public class hero_timeequip_on_c2sDataWrap
{
    public hero_timeequip_on_c2sDataWrap()
    {
    }

    /// <summary>
    /// Each entry pairs the name a script calls with its callback. "New" runs
    /// Createhero_timeequip_on_c2sData, and the "__tostring" metamethod runs the lenient
    /// Lua_ToString rather than the strict ToString entry. Renaming an entry changes the name
    /// scripts must use.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", Createhero_timeequip_on_c2sData),
        new LuaMethod("GetClassType", GetClassType),
    
        new LuaMethod("__tostring", Lua_ToString)
    };

    /// <summary>
    /// Each entry binds a Data member name to a getter and setter pair. Exposing another member
    /// needs an entry here as well as matching get_ and set_ callbacks below.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("heroid", get_heroid, set_heroid),
        new LuaField("slotid", get_slotid, set_slotid),
    };

    /// <summary>
    /// Picks the constructor from the number of values on the stack. New() pushes a default Data.
    /// New(h, 4) reads slot 1 as UInt64 and slot 2 as Int32, the same types as heroid and slotid. A
    /// single argument, or three, ends in the error branch.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Createhero_timeequip_on_c2sData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);
    
        if (count == 0)
        {
            msg_class.hero_timeequip_on_c2s.Data obj = new msg_class.hero_timeequip_on_c2s.Data();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 2)
        {
            // Arguments are positional, so swapping the two values in a script swaps what the
            // constructor receives. The explicit casts narrow each Lua number to the parameter
            // type.
            System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
            System.Int32 arg1 = (System.Int32)LuaScriptMgr.GetNumber(L, 2);
            msg_class.hero_timeequip_on_c2s.Data obj = new msg_class.hero_timeequip_on_c2s.Data(arg0, arg1); 
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error, which in the Lua C API does not return to its caller;
            // the return 0 below keeps every path of the method returning an int.
            LuaDLL.luaL_error(L, "invalid arguments to method: hero_timeequip_on_c2s.Data.New");
        }

        return 0;
    }

	/// <summary>
	/// Takes no arguments and pushes the Type object for Data, not an instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.hero_timeequip_on_c2s.Data));
		return 1;
	}

    /// <summary>
    /// The Lua name puts an underscore where the C# type nests Data inside hero_timeequip_on_c2s,
    /// and "System.Object" is passed as the base type name.
    /// </summary>
    public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "msg_class.hero_timeequip_on_c2s_Data", typeof(msg_class.hero_timeequip_on_c2s.Data), regs, fields, "System.Object");
    }

    /// <summary>
    /// Getters first check that slot 1 holds a wrapped object. A plain table raises "unknown member
    /// name". Any other value, including a number, raises the nil-value message. Data is cast only
    /// after this check.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // msgid is numeric and goes through Push, while get_auth uses PushObject because auth
        // holds an object.
        LuaScriptMgr.Push(L, o.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_auth(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // auth has type msg_class.http_auth, as set_auth shows, so it is pushed as an object
        // rather than a number.
        LuaScriptMgr.PushObject(L, o.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_heroid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name heroid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
            }
        }

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        LuaScriptMgr.Push(L, o.heroid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_slotid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name slotid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
            }
        }

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        LuaScriptMgr.Push(L, o.slotid);
        return 1;
    }

    /// <summary>
    /// Setters validate slot 1 the same way as the getters, then take the new value from slot 3 and
    /// never read slot 2. They return 0 because an assignment yields no Lua values.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // msgid is a UInt16, so the Lua number is cast down to that width before it is stored.
        o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_auth(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // The value at slot 3 is fetched as a msg_class.http_auth through GetNetObject instead of
        // being read as a number.
        o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_heroid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name heroid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
            }
        }

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // heroid is a UInt64, the same type the two-argument New takes in slot 1.
        o.heroid = (System.UInt64)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_slotid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name slotid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index slotid on a nil value");
            }
        }

        msg_class.hero_timeequip_on_c2s.Data o = (msg_class.hero_timeequip_on_c2s.Data)obj;
        // slotid is an Int32, the same type the two-argument New takes in slot 2.
        o.slotid = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }



    /// <summary>
    /// Unlike ToString, this does no argument-count check. When slot 1 holds no wrapped object, it
    /// pushes a fixed "Table: ..." label instead of raising an error, so __tostring always produces
    /// a string.
    /// </summary>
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
            LuaScriptMgr.Push(L, "Table: msg_class.hero_timeequip_on_c2s_Data");
        }

        return 1;
    }

    /// <summary>
    /// Requires exactly two arguments: the Data at slot 1 and an OctetsStream at slot 2. It calls
    /// Data.Marshal with that stream and pushes whatever stream the call returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.hero_timeequip_on_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_on_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Uses the same argument count and stack slots as Marshal but calls Data.Unmarshal, and pushes
    /// the stream that call returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.hero_timeequip_on_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_on_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// The strict form registered as "ToString". CheckArgsCount demands exactly one argument, and
    /// GetNetObject fetches the Data at slot 1 before its string is pushed.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.hero_timeequip_on_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.hero_timeequip_on_c2s.Data>(L, 1);
        string o = self.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
