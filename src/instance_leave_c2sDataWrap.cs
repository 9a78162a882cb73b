/*
 * Exposes msg_class.instance_leave_c2s.Data to Lua scripts through LuaScriptMgr. Register hands
 * the method table regs and the property table fields to RegisterLib under the Lua name
 * msg_class.instance_leave_c2s_Data, with System.Object as the base type, so Register must run
 * before scripts use that name. Property callbacks find the C# object in Lua stack slot 1 through
 * GetTarget. Marshal, Unmarshal and ToString pass an OctetsStream or text between Lua and the
 * object's own methods.
 */
using System;
using LuaInterface;

public class instance_leave_c2sDataWrap
{
    /// <summary>
    /// Lua-visible methods: New maps to the constructor wrapper, and __tostring lets Lua's
    /// tostring() print the object.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createinstance_leave_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString),
    };

    /// <summary>
    /// Each entry pairs a Lua property name with its getter and setter callbacks.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "msg_class.instance_leave_c2s_Data", typeof(msg_class.instance_leave_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createinstance_leave_c2sData(IntPtr L)
    {
        // Only a call with no arguments is accepted; any other count falls through to the error
        // below.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            msg_class.instance_leave_c2s.Data obj = new msg_class.instance_leave_c2s.Data();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // The return after luaL_error only satisfies C#'s need for a return path; the error is
        // what the Lua caller sees.
        LuaDLL.luaL_error(L, "invalid arguments to method: instance_leave_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.instance_leave_c2s.Data));
        return 1;
    }

    static msg_class.instance_leave_c2s.Data GetTarget(IntPtr L, string member)
    {
        // Slot 1 holds the object whose member is being read or written.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            // A table in slot 1 with no bound C# object gets an unknown-member message; any other
            // missing object is reported as indexing a nil value.
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }

        // A non-null object of some other type makes this cast throw InvalidCastException.
        return (msg_class.instance_leave_c2s.Data)o;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
    {
        msg_class.instance_leave_c2s.Data obj = GetTarget(L, "msgid");
        LuaScriptMgr.Push(L, obj.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_auth(IntPtr L)
    {
        msg_class.instance_leave_c2s.Data obj = GetTarget(L, "auth");
        LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
    {
        msg_class.instance_leave_c2s.Data obj = GetTarget(L, "msgid");
        // Setters read the new value from slot 3, with the target in slot 1. The Lua number is
        // cast to ushort, so a fractional part is dropped: 3.9 becomes 3.
        obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_auth(IntPtr L)
    {
        msg_class.instance_leave_c2s.Data obj = GetTarget(L, "auth");
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // Unlike GetTarget, this raises no error when slot 1 has no C# object; it pushes a fixed
        // label instead.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.instance_leave_c2s_Data");
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Exactly two arguments are required: the Data object in slot 1 and an OctetsStream in
        // slot 2. The stream returned by Data.Marshal is pushed back as the single result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.instance_leave_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.instance_leave_c2s.Data>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = obj.Marshal(stream);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        // Same argument layout as Marshal, but it calls Data.Unmarshal on the stream.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.instance_leave_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.instance_leave_c2s.Data>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = obj.Unmarshal(stream);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        // Takes only the object itself and returns the text from Data.ToString.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.instance_leave_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.instance_leave_c2s.Data>(L, 1);
        string text = obj.ToString();
        LuaScriptMgr.Push(L, text);
        return 1;
    }
}
