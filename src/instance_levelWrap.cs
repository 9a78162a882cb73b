/*
 * Exposes msg_class.instance_level to Lua scripts through LuaScriptMgr. Register passes the method
 * table regs and the nine-entry property table fields to RegisterLib under the Lua name
 * msg_class.instance_level. The object can be built empty or from nine positional arguments. Every
 * property getter and setter first resolves the C# object from stack slot 1 through GetTarget.
 * Numeric members are carried as Lua numbers and cast down to uint or byte on write. The two list
 * members, stars and map_fragment, travel as List<uint> objects rather than Lua tables. Marshal,
 * Unmarshal and ToString forward to the object's own methods.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class instance_levelWrap
{
    /// <summary>
    /// Method names visible from Lua; New is the constructor wrapper below, and __tostring backs
    /// Lua's tostring().
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createinstance_level),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString),
    };

    /// <summary>
    /// Property names as Lua sees them, each with its getter and setter. The names match the C#
    /// member names one to one.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("levelid", get_levelid, set_levelid),
        new LuaField("stars", get_stars, set_stars),
        new LuaField("used_times", get_used_times, set_used_times),
        new LuaField("score", get_score, set_score),
        new LuaField("reset_times", get_reset_times, set_reset_times),
        new LuaField("recover_times", get_recover_times, set_recover_times),
        new LuaField("map_fragment", get_map_fragment, set_map_fragment),
        new LuaField("stone_num", get_stone_num, set_stone_num),
        new LuaField("black_state", get_black_state, set_black_state),
    };

    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "msg_class.instance_level", typeof(msg_class.instance_level), regs, fields, "System.Object");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createinstance_level(IntPtr L)
    {
        // The argument count picks the constructor: 0 gives an empty object, 9 gives a filled one.
        // Any other count reaches the error at the end.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            msg_class.instance_level obj = new msg_class.instance_level();
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        if (count == 9)
        {
            // Arguments are positional in the order levelid, stars, used_times, score,
            // reset_times, recover_times, map_fragment, stone_num, black_state, which is the same
            // order the constructor takes them.
            uint levelid = (uint)LuaScriptMgr.GetNumber(L, 1);
            // Slot 2 must hold a List<uint> object known to LuaScriptMgr; slot 7 is read the same
            // way for map_fragment.
            List<uint> stars = LuaScriptMgr.GetNetObject<List<uint>>(L, 2);
            // Numbers bound for byte members are cast directly from the Lua double. The fraction
            // is truncated, so 2.5 gives 2, and values outside 0 to 255 do not fit a byte.
            byte usedTimes = (byte)LuaScriptMgr.GetNumber(L, 3);
            uint score = (uint)LuaScriptMgr.GetNumber(L, 4);
            byte resetTimes = (byte)LuaScriptMgr.GetNumber(L, 5);
            byte recoverTimes = (byte)LuaScriptMgr.GetNumber(L, 6);
            List<uint> mapFragment = LuaScriptMgr.GetNetObject<List<uint>>(L, 7);
            byte stoneNum = (byte)LuaScriptMgr.GetNumber(L, 8);
            byte blackState = (byte)LuaScriptMgr.GetNumber(L, 9);
            msg_class.instance_level obj = new msg_class.instance_level(levelid, stars, usedTimes, score, resetTimes, recoverTimes, mapFragment, stoneNum, blackState);
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }

        // The return after luaL_error only gives C# a return path; the caller sees the error.
        LuaDLL.luaL_error(L, "invalid arguments to method: instance_level.New");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.instance_level));
        return 1;
    }

    static msg_class.instance_level GetTarget(IntPtr L, string member)
    {
        // Slot 1 holds the object whose property is being accessed.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            // If slot 1 is a table with no C# object behind it, the name is reported as unknown;
            // any other missing object is reported as indexing nil.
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

        // A non-null object of a different type throws InvalidCastException here.
        return (msg_class.instance_level)o;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_levelid(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "levelid");
        LuaScriptMgr.Push(L, obj.levelid);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_stars(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "stars");
        // List members are pushed with PushObject, the same call used for other object-typed
        // values, while numeric members use Push.
        LuaScriptMgr.PushObject(L, obj.stars);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_used_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "used_times");
        LuaScriptMgr.Push(L, obj.used_times);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_score(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "score");
        LuaScriptMgr.Push(L, obj.score);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_reset_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "reset_times");
        LuaScriptMgr.Push(L, obj.reset_times);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_recover_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "recover_times");
        LuaScriptMgr.Push(L, obj.recover_times);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_map_fragment(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "map_fragment");
        LuaScriptMgr.PushObject(L, obj.map_fragment);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_stone_num(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "stone_num");
        LuaScriptMgr.Push(L, obj.stone_num);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_black_state(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "black_state");
        LuaScriptMgr.Push(L, obj.black_state);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_levelid(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "levelid");
        // Setters take the new value from slot 3, with the target in slot 1. Here the double is
        // cast to uint, so 7.8 becomes 7.
        obj.levelid = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_stars(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "stars");
        // The new list must be a List<uint> object from slot 3.
        obj.stars = LuaScriptMgr.GetNetObject<List<uint>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_used_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "used_times");
        // The byte members used_times, reset_times, recover_times, stone_num and black_state all
        // use this same truncating cast.
        obj.used_times = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_score(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "score");
        obj.score = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_reset_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "reset_times");
        obj.reset_times = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_recover_times(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "recover_times");
        obj.recover_times = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_map_fragment(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "map_fragment");
        obj.map_fragment = LuaScriptMgr.GetNetObject<List<uint>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_stone_num(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "stone_num");
        obj.stone_num = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_black_state(IntPtr L)
    {
        msg_class.instance_level obj = GetTarget(L, "black_state");
        obj.black_state = (byte)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // Unlike GetTarget, this never raises an error; when slot 1 holds no C# object it pushes a
        // fixed label naming the type.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.instance_level");
        }

        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Marshal(IntPtr L)
    {
        // Requires exactly two arguments: the instance_level in slot 1 and an OctetsStream in slot
        // 2. The stream that instance_level.Marshal returns is pushed as the result.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.instance_level obj = LuaScriptMgr.GetNetObject<msg_class.instance_level>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = obj.Marshal(stream);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Unmarshal(IntPtr L)
    {
        // Same argument layout as Marshal, forwarding to instance_level.Unmarshal.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.instance_level obj = LuaScriptMgr.GetNetObject<msg_class.instance_level>(L, 1);
        OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        OctetsStream result = obj.Unmarshal(stream);
        LuaScriptMgr.PushObject(L, result);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(IntPtr L)
    {
        // Requires exactly one argument, the object, and returns the text from
        // instance_level.ToString.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.instance_level obj = LuaScriptMgr.GetNetObject<msg_class.instance_level>(L, 1);
        string text = obj.ToString();
        LuaScriptMgr.Push(L, text);
        return 1;
    }
}
