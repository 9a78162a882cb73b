/*
 * Exposes msg_class.holiday_get_gift_c2s.Data to Lua through static callbacks that receive the raw
 * Lua state pointer. Scripts can see five members: msgid, auth, roleid, day and actid. Register
 * passes the method table regs and the accessor table fields to LuaScriptMgr.RegisterLib under one
 * Lua name. The callbacks read arguments from fixed stack slots and return how many values they
 * pushed. No state lives in this class; each accessor finds the Data instance at slot 1 on every
 * call and casts it only after a null check.
 */
using System;
using LuaInterface;

public class holiday_get_gift_c2sDataWrap
{
    public holiday_get_gift_c2sDataWrap()
    {
    }

    /// <summary>
    /// Maps script-visible names to callbacks. "New" goes to Createholiday_get_gift_c2sData and
    /// "__tostring" goes to Lua_ToString, while "ToString" keeps the strict variant that insists on
    /// one argument.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", Createholiday_get_gift_c2sData),
        new LuaMethod("GetClassType", GetClassType),
    
        new LuaMethod("__tostring", Lua_ToString)
    };

    /// <summary>
    /// There are five accessor entries, each naming a Data member with its getter and setter. An
    /// entry without matching callbacks, or a callback without an entry, leaves that member
    /// unreachable from Lua.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("roleid", get_roleid, set_roleid),
        new LuaField("day", get_day, set_day),
        new LuaField("actid", get_actid, set_actid),
    };

    /// <summary>
    /// Chooses the constructor by stack size: zero values gives the default Data, and three values
    /// gives the typed constructor. With New(r, 3, 7), slot 1 becomes a UInt64, 3 becomes a Byte
    /// and 7 becomes a UInt32, matching the types of roleid, day and actid. Passing one or two
    /// arguments falls through to the error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Createholiday_get_gift_c2sData(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);
    
        if (count == 0)
        {
            msg_class.holiday_get_gift_c2s.Data obj = new msg_class.holiday_get_gift_c2s.Data();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else if (count == 3)
        {
            System.UInt64 arg0 = (System.UInt64)LuaScriptMgr.GetNumber(L, 1);
            // The middle argument is narrowed to a Byte, the same width as the day field, so it
            // must fit in 0 to 255.
            System.Byte arg1 = (System.Byte)LuaScriptMgr.GetNumber(L, 2);
            System.UInt32 arg2 = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
            msg_class.holiday_get_gift_c2s.Data obj = new msg_class.holiday_get_gift_c2s.Data(arg0, arg1, arg2); 
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error and does not return in the Lua C API, so nothing is
            // pushed on this path.
            LuaDLL.luaL_error(L, "invalid arguments to method: holiday_get_gift_c2s.Data.New");
        }

        return 0;
    }

	/// <summary>
	/// Pushes the Type object of Data itself; no arguments are read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.holiday_get_gift_c2s.Data));
		return 1;
	}

    /// <summary>
    /// The Lua name replaces the nesting dot between holiday_get_gift_c2s and Data with an
    /// underscore, and "System.Object" is given as the base type name.
    /// </summary>
    public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "msg_class.holiday_get_gift_c2s_Data", typeof(msg_class.holiday_get_gift_c2s.Data), regs, fields, "System.Object");
    }

    /// <summary>
    /// Every getter starts with the same guard. If slot 1 has no wrapped object, a table raises
    /// "unknown member name" and any other value raises the nil-value message. Only then is the
    /// value cast and pushed.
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // auth is an object of type msg_class.http_auth, so it goes through PushObject, while the
        // numeric fields use Push.
        LuaScriptMgr.PushObject(L, o.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_roleid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        LuaScriptMgr.Push(L, o.roleid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_day(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // day is stored as a Byte, so a script always reads back a number between 0 and 255.
        LuaScriptMgr.Push(L, o.day);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_actid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name actid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
            }
        }

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // actid is a UInt32, pushed with Push like the other numeric members.
        LuaScriptMgr.Push(L, o.actid);
        return 1;
    }

    /// <summary>
    /// Setters repeat the getter guard on slot 1, then read the assigned value from slot 3 and
    /// leave slot 2 unread. They push nothing and return 0.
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // The new auth must be fetched as a msg_class.http_auth through GetNetObject, not as a
        // number.
        o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_roleid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // roleid takes a UInt64, the same type as the first argument of the three-argument New.
        o.roleid = (System.UInt64)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_day(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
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

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // day is narrowed to a Byte here, just as in the three-argument New, so the script value
        // has to fit in 0 to 255.
        o.day = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_actid(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name actid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
            }
        }

        msg_class.holiday_get_gift_c2s.Data o = (msg_class.holiday_get_gift_c2s.Data)obj;
        // actid is cast to UInt32, matching the third argument of the three-argument New.
        o.actid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }



    /// <summary>
    /// Backs __tostring without an argument-count check. When slot 1 holds no wrapped object, it
    /// returns the fixed label "Table: msg_class.holiday_get_gift_c2s_Data" instead of raising an
    /// error.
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
            LuaScriptMgr.Push(L, "Table: msg_class.holiday_get_gift_c2s_Data");
        }

        return 1;
    }

    /// <summary>
    /// CheckArgsCount requires exactly two arguments: the Data at slot 1 and an OctetsStream at
    /// slot 2. The stream returned by Data.Marshal is pushed back as the single result.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.holiday_get_gift_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.holiday_get_gift_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// Has the same argument count and stack layout as Marshal but calls Data.Unmarshal, and pushes
    /// the stream that call returns.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.holiday_get_gift_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.holiday_get_gift_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream o = self.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;
    }

    /// <summary>
    /// CheckArgsCount allows exactly one argument, the Data at slot 1. Its ToString result is
    /// pushed, and the method returns 1.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.holiday_get_gift_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.holiday_get_gift_c2s.Data>(L, 1);
        string o = self.ToString();
        LuaScriptMgr.Push(L, o);
        return 1;
    }
}
