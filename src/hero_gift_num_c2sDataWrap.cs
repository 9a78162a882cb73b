/*
 * Binds msg_class.hero_gift_num_c2s.Data to Lua through the same pattern as the plain gift
 * message, with a fifth field, num. Register publishes the method and field tables under one Lua
 * name. New chooses a constructor by argument count, getters and setters locate the wrapped object
 * at stack slot 1 through GetTarget, and Marshal or Unmarshal forward the object and an
 * OctetsStream to the message's own serialization. Each callback returns the number of values it
 * left on the Lua stack.
 */
using System;
using LuaInterface;

public class hero_gift_num_c2sDataWrap
{
    /// <summary>
    /// Method names visible to scripts; New is the constructor entry and __tostring serves Lua's
    /// tostring and print.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
        new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
        new LuaMethod("ToString", new LuaCSFunction(ToString)),
        new LuaMethod("New", new LuaCSFunction(_Createhero_gift_num_c2sData)),
        new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
    };

    /// <summary>
    /// Read and write pairs for the five message members, including num, which the other gift
    /// message lacks.
    /// </summary>
    private static LuaField[] fields = new LuaField[]
    {
        new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
        new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
        new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid)),
        new LuaField("slotid", new LuaCSFunction(get_slotid), new LuaCSFunction(set_slotid)),
        new LuaField("num", new LuaCSFunction(get_num), new LuaCSFunction(set_num)),
    };

    public static void Register(IntPtr L)
    {
        // Scripts see the type under this name, with System.Object given as the base type.
        LuaScriptMgr.RegisterLib(L, "msg_class.hero_gift_num_c2s_Data", typeof(msg_class.hero_gift_num_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _Createhero_gift_num_c2sData(IntPtr L)
    {
        // Zero arguments build an empty message and three build one from heroid, slotid and num;
        // any other count ends in a Lua error rather than a partly filled object.
        int argCount = LuaDLL.lua_gettop(L);

        if (argCount == 0)
        {
            msg_class.hero_gift_num_c2s.Data created = new msg_class.hero_gift_num_c2s.Data();
            LuaScriptMgr.PushObject(L, created);
            return 1;
        }

        if (argCount == 3)
        {
            // Arguments are taken by position as double and truncated by the casts, so New(12, 3,
            // 7.5) gives heroid 12, slotid 3 and num 7.
            ulong heroid = (ulong)LuaScriptMgr.GetNumber(L, 1);
            int slotid = (int)LuaScriptMgr.GetNumber(L, 2);
            ushort num = (ushort)LuaScriptMgr.GetNumber(L, 3);
            msg_class.hero_gift_num_c2s.Data created = new msg_class.hero_gift_num_c2s.Data(heroid, slotid, num);
            LuaScriptMgr.PushObject(L, created);
            return 1;
        }

        LuaDLL.luaL_error(L, "invalid arguments to method: hero_gift_num_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.hero_gift_num_c2s.Data));
        return 1;
    }

    /// <summary>
    /// Every field callback relies on this: it returns the wrapped object at slot 1, and when there
    /// is none it raises an unknown-member error for a table and a nil-index error for anything
    /// else.
    /// </summary>
    private static msg_class.hero_gift_num_c2s.Data GetTarget(IntPtr L, string member)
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

        return (msg_class.hero_gift_num_c2s.Data)target;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_msgid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "msgid");
        LuaScriptMgr.Push(L, data.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_auth(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "auth");
        LuaScriptMgr.PushObject(L, data.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_heroid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "heroid");
        LuaScriptMgr.Push(L, data.heroid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_slotid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "slotid");
        LuaScriptMgr.Push(L, data.slotid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_num(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "num");
        // num is pushed as a number; the getter pushes one value and returns 1.
        LuaScriptMgr.Push(L, data.num);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_msgid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "msgid");
        // Setters read the assigned value from slot 3 while the object stays at slot 1, and push
        // nothing, hence the return of 0.
        data.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_auth(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "auth");
        // Unlike the numeric fields, auth expects a wrapped msg_class.http_auth object at slot 3.
        data.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_heroid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "heroid");
        data.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_slotid(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "slotid");
        data.slotid = (int)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_num(IntPtr L)
    {
        msg_class.hero_gift_num_c2s.Data data = GetTarget(L, "num");
        // A fractional value loses its fraction in the cast, so assigning 4.8 stores 4.
        data.num = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L)
    {
        // Prints a fixed label when slot 1 holds no wrapped object, so tostring on such a value
        // still yields text instead of an error.
        object target = LuaScriptMgr.GetLuaObject(L, 1);

        if (target != null)
        {
            LuaScriptMgr.Push(L, target.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.hero_gift_num_c2s_Data");
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Marshal(IntPtr L)
    {
        // Takes the message at slot 1 and the stream at slot 2, with exactly two arguments
        // required, and returns to Lua the stream that the message's Marshal hands back.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.hero_gift_num_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_num_c2s.Data>(L, 1);
        OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = data.Marshal(os);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        // The message fills its fields from the stream, and Unmarshal's returned stream is pushed
        // so scripts can keep reading from it.
        msg_class.hero_gift_num_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_num_c2s.Data>(L, 1);
        OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = data.Unmarshal(os);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ToString(IntPtr L)
    {
        // Needs exactly one wrapped message; unlike __tostring there is no label for other values.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.hero_gift_num_c2s.Data data = LuaScriptMgr.GetNetObject<msg_class.hero_gift_num_c2s.Data>(L, 1);
        string text = data.ToString();
        LuaScriptMgr.Push(L, text);
        return 1;
    }
}
