/*
 * Exposes the msg_class.hero_gift_c2s.Data message to Lua scripts. Register hands a method table
 * and a field table to LuaScriptMgr under one Lua name, and each entry is a callback that reads
 * its arguments from the Lua stack and pushes its results back. Every field accessor goes through
 * GetTarget, which finds the wrapped object at stack slot 1 or raises a Lua error. Marshal and
 * Unmarshal pass the object and an OctetsStream to the object's own methods, so scripts can build,
 * fill and serialize the message.
 */
using System;
using LuaInterface;

public class hero_gift_c2sDataWrap
{
    /// <summary>
    /// Scripts look up these callbacks by the names given here; __tostring is the metamethod Lua
    /// calls when the object is printed or passed to tostring.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
        new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
        new LuaMethod("ToString", new LuaCSFunction(ToString)),
        new LuaMethod("New", new LuaCSFunction(_Createhero_gift_c2sData)),
        new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
    };

    /// <summary>
    /// Each field pairs a getter with a setter, so scripts read and assign msgid, auth, heroid and
    /// slotid as plain members.
    /// </summary>
    private static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
        new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
        new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid)),
        new LuaField("slotid", new LuaCSFunction(get_slotid), new LuaCSFunction(set_slotid)),
    };

    public static void Register(IntPtr L)
    {
        // The string is the name scripts use for the type, and System.Object is given as its base
        // type.
        LuaScriptMgr.RegisterLib(L, "msg_class.hero_gift_c2s_Data", typeof(msg_class.hero_gift_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _Createhero_gift_c2sData(IntPtr L)
    {
        // The argument count picks the constructor: none builds an empty message, two build it
        // from heroid and slotid, and any other count raises a Lua error.
        int argCount = LuaDLL.lua_gettop(L);

        if (argCount == 0)
        {
            msg_class.hero_gift_c2s.Data created = new msg_class.hero_gift_c2s.Data();
            LuaScriptMgr.PushObject(L, created);
            return 1;
        }

        if (argCount == 2)
        {
            // Lua numbers arrive as double and the casts truncate them, so New(12, 3.9) gives
            // heroid 12 and slotid 3.
            ulong heroid = (ulong)LuaScriptMgr.GetNumber(L, 1);
            int slotid = (int)LuaScriptMgr.GetNumber(L, 2);
            msg_class.hero_gift_c2s.Data created = new msg_class.hero_gift_c2s.Data(heroid, slotid);
            LuaScriptMgr.PushObject(L, created);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: hero_gift_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.hero_gift_c2s.Data));
        return 1;
    }

    /// <summary>
    /// Shared by every getter and setter: reads the wrapped object at slot 1, and when there is
    /// none, reports an unknown member if slot 1 is a table and reports indexing nil otherwise.
    /// </summary>
    private static msg_class.hero_gift_c2s.Data GetTarget(IntPtr L, string member)
    {
        object target = LuaScriptMgr.GetLuaObject(L, 1);

        if (target == null)
        {
            LuaTypes luaType = LuaDLL.lua_type(L, 1);

            if (luaType == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }

        return (msg_class.hero_gift_c2s.Data)target;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_msgid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "msgid");
        // Each callback returns the count of values it pushed, following the Lua C function
        // convention; getters push one and setters none.
        LuaScriptMgr.Push(L, data.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_auth(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "auth");
        LuaScriptMgr.PushObject(L, data.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_heroid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "heroid");
        LuaScriptMgr.Push(L, data.heroid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_slotid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "slotid");
        LuaScriptMgr.Push(L, data.slotid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_msgid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "msgid");
        // The new value sits at stack slot 3, past the object at slot 1, and the cast truncates it
        // to ushort.
        data.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_auth(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "auth");
        // auth is taken as a wrapped msg_class.http_auth object rather than a number.
        data.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_heroid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "heroid");
        data.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_slotid(IntPtr L)
    {
        msg_class.hero_gift_c2s.Data data = GetTarget(L, "slotid");
        data.slotid = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L)
    {
        // As the __tostring metamethod it falls back to a fixed label when slot 1 holds no wrapped
        // object, where GetTarget would raise an error.
        object target = LuaScriptMgr.GetLuaObject(L, 1);

        if (target != null)
        {
            LuaScriptMgr.Push(L, target.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.hero_gift_c2s_Data");
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Marshal(IntPtr L)
    {
        // Needs exactly two arguments, the message and then the stream; the stream returned by the
        // message's own Marshal is pushed back to the script.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.hero_gift_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_c2s.Data>(L, 1);
        OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = data.Marshal(os);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.hero_gift_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_c2s.Data>(L, 1);
        OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Works like Marshal in reverse: the message reads itself from the stream, and the stream
        // that Unmarshal returns goes back to the script.
        OctetsStream result = data.Unmarshal(os);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ToString(IntPtr L)
    {
        // Unlike __tostring, this needs exactly one argument and a wrapped message object, with no
        // fallback label.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.hero_gift_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_c2s.Data>(L, 1);
        string text = data.ToString();
        LuaScriptMgr.Push(L, text);
        return 1;
    }
}
