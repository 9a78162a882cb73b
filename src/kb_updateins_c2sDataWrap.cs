/*
 * Exposes the nested message type kb_updateins_c2s.Data to Lua scripts. Register passes the method
 * table and the field table to LuaScriptMgr under the Lua name msg_class.kb_updateins_c2s_Data.
 * Each callback reads its arguments from the Lua stack, acts on the Data instance in slot 1 and
 * pushes its results back. Field accessors find that instance through GetSelf. Marshal, Unmarshal
 * and ToString first check the argument count and then fetch the instance directly.
 */
using System;
using LuaInterface;

public class kb_updateins_c2sDataWrap {
    /// <summary>
    /// Methods callable from Lua: New is the constructor entry, and __tostring lets Lua's tostring
    /// print an instance.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[] {
        new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
        new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
        new LuaMethod("ToString", new LuaCSFunction(ToString)),
        new LuaMethod("New", new LuaCSFunction(_Createkb_updateins_c2sData)),
        new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
        new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
    };

    /// <summary>
    /// Each entry pairs a getter with a setter, so all four Data properties can be read and written
    /// from Lua.
    /// </summary>
    private static LuaField[] fields = new LuaField[] {
        new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
        new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
        new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid)),
        new LuaField("ins", new LuaCSFunction(get_ins), new LuaCSFunction(set_ins)),
    };

    /// <summary>
    /// Must run against a Lua state before any script uses the class name; System.Object is given
    /// as the base type.
    /// </summary>
    public static void Register(IntPtr L) {
        LuaScriptMgr.RegisterLib(L, "msg_class.kb_updateins_c2s_Data", typeof(msg_class.kb_updateins_c2s.Data), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int _Createkb_updateins_c2sData(IntPtr L) {
        // The argument count selects the overload. New() yields an empty Data, and New(5, 7)
        // yields msgid 5 and ins 7, with heroid 0 and auth null.
        int count = LuaDLL.lua_gettop(L);
        if (count == 0) {
            LuaScriptMgr.PushObject(L, new msg_class.kb_updateins_c2s.Data());
            return 1;
        }
        if (count == 2) {
            // Lua numbers are cast straight to the field types with no range check.
            ushort msgid = (ushort)LuaScriptMgr.GetNumber(L, 1);
            uint ins = (uint)LuaScriptMgr.GetNumber(L, 2);
            LuaScriptMgr.PushObject(L, new msg_class.kb_updateins_c2s.Data(msgid, ins));
            return 1;
        }
        // Any other argument count, such as one or three, raises a Lua error.
        LuaDLL.luaL_error(L, "invalid arguments to method: kb_updateins_c2s.Data.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int GetClassType(IntPtr L) {
        LuaScriptMgr.Push(L, typeof(msg_class.kb_updateins_c2s.Data));
        return 1;
    }

    /// <summary>
    /// Resolves the instance at stack slot 1 for a field accessor; member is used only in the error
    /// text.
    /// </summary>
    private static msg_class.kb_updateins_c2s.Data GetSelf(IntPtr L, string member) {
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        // A table in slot 1 with no backing object is reported as an unknown member, and anything
        // else as indexing a nil value.
        if (target == null) {
            if (LuaDLL.lua_type(L, 1) == LuaTypes.LUA_TTABLE) {
                LuaDLL.luaL_error(L, "unknown member name " + member);
            } else {
                LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
            }
        }
        return (msg_class.kb_updateins_c2s.Data)target;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_msgid(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "msgid");
        LuaScriptMgr.Push(L, self.msgid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_auth(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "auth");
        // auth is an object reference rather than a number, so it goes through PushObject.
        LuaScriptMgr.PushObject(L, self.auth);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_heroid(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "heroid");
        LuaScriptMgr.Push(L, self.heroid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ins(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "ins");
        LuaScriptMgr.Push(L, self.ins);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_msgid(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "msgid");
        // Setters read the new value from slot 3, after the target and the key, and return no
        // results to Lua.
        self.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_auth(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "auth");
        // The http_auth object that Lua passes becomes the new auth value.
        self.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_heroid(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "heroid");
        self.heroid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ins(IntPtr L) {
        msg_class.kb_updateins_c2s.Data self = GetSelf(L, "ins");
        self.ins = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Lua_ToString(IntPtr L) {
        // Unlike GetSelf, a missing object is not an error here; a fixed placeholder text is
        // pushed instead.
        object target = LuaScriptMgr.GetLuaObject(L, 1);
        if (target != null) {
            LuaScriptMgr.Push(L, target.ToString());
        } else {
            LuaScriptMgr.Push(L, "Table: msg_class.kb_updateins_c2s_Data");
        }
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Marshal(IntPtr L) {
        // Lua calls this as Marshal(self, stream); any other argument count is rejected before the
        // stack is read.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.kb_updateins_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.kb_updateins_c2s.Data>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Pushes the stream that Data.Marshal returns, so Lua can keep writing to it.
        LuaScriptMgr.PushObject(L, self.Marshal(stream));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Unmarshal(IntPtr L) {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.kb_updateins_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.kb_updateins_c2s.Data>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Fills self in place from the stream and pushes the stream that Data.Unmarshal returns,
        // ready for further reads.
        LuaScriptMgr.PushObject(L, self.Unmarshal(stream));
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ToString(IntPtr L) {
        // Takes self as its only argument and returns the Data object's own ToString text.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.kb_updateins_c2s.Data self = LuaScriptMgr.GetNetObject<msg_class.kb_updateins_c2s.Data>(L, 1);
        LuaScriptMgr.Push(L, self.ToString());
        return 1;
    }
}
