/*
 * Exposes the noticeTextureMove component to Lua. A method table and a field table map Lua names
 * to static callbacks, and Register passes both to LuaScriptMgr under the name noticeTextureMove,
 * with UnityEngine.MonoBehaviour as the base type name. Each callback takes the target object from
 * Lua stack index 1, calls or touches the matching member, and returns the number of values it
 * pushed back. Lua can read and replace the three fields and call the six instance methods, but it
 * cannot create an instance through New.
 */
using System;
using LuaInterface;

public class noticeTextureMoveWrap
{
    /// <summary>
    /// Lua-visible names paired with their callbacks. New and GetClassType act on the type, while
    /// the other six call methods on an existing instance.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
        new LuaMethod("OnDestroy", OnDestroy),
        new LuaMethod("addALLTextureObj", addALLTextureObj),
        new LuaMethod("addDotObj", addDotObj),
        new LuaMethod("NotSort", NotSort),
        new LuaMethod("AnimLeft", AnimLeft),
        new LuaMethod("AnimRight", AnimRight),
        new LuaMethod("New", _CreatenoticeTextureMove),
        new LuaMethod("GetClassType", GetClassType)
    };

    /// <summary>
    /// Each entry pairs a getter, which pushes the field's current value, with a setter, which
    /// reads the new value from stack index 3.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
        new LuaField("ALLTexture", get_ALLTexture, set_ALLTexture),
        new LuaField("TRANS", get_TRANS, set_TRANS),
        new LuaField("TRANSList", get_TRANSList, set_TRANSList),
    };

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreatenoticeTextureMove(IntPtr L)
    {        
        // New always raises a Lua error, so Lua scripts can only work with instances that C# has
        // already pushed to them.
        LuaDLL.luaL_error(L, "noticeTextureMove class does not have a constructor function");
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the System.Type object as the single result.
        LuaScriptMgr.Push(L, typeof(noticeTextureMove));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // Must run against the Lua state before any script uses noticeTextureMove, because it
        // publishes regs and fields under that name.
        LuaScriptMgr.RegisterLib(L, "noticeTextureMove", typeof(noticeTextureMove), regs, fields, "UnityEngine.MonoBehaviour");
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_ALLTexture(IntPtr L)
    {
        // A null result means index 1 holds no bound C# object. The branch below picks the error
        // message by the Lua type found there.
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            // A Lua table without a bound object gets the unknown-member message. Nil or any other
            // type gets the nil-index message.
            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ALLTexture");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ALLTexture on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        // The list goes through PushObject, the general object path, rather than the Unity-object
        // Push used for TRANS.
        LuaScriptMgr.PushObject(L, obj.ALLTexture);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TRANS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TRANS");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TRANS on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        // The cast to UnityEngine.Object selects the Push overload for Unity objects.
        LuaScriptMgr.Push(L, (UnityEngine.Object)obj.TRANS);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int get_TRANSList(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TRANSList");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TRANSList on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        LuaScriptMgr.PushObject(L, obj.TRANSList);
        return 1;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_ALLTexture(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name ALLTexture");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index ALLTexture on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        // Setters read the value from index 3, after the object at index 1 and the field name at
        // index 2. The assigned list replaces the whole field rather than being merged into it.
        obj.ALLTexture = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<UnityEngine.GameObject>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TRANS(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TRANS");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TRANS on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        // The same index-3 rule applies here: the GameObject at index 3 replaces TRANS.
        obj.TRANS = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_TRANSList(IntPtr L)
    {
        object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L, 1);

            if (t == LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name TRANSList");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index TRANSList on a nil value");
            }
        }

        noticeTextureMove obj = (noticeTextureMove)o;
        // The assigned list replaces TRANSList as a whole.
        obj.TRANSList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<UnityEngine.GameObject>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int OnDestroy(IntPtr L)
    {
        // Expects exactly one argument, the component itself, as supplied by a Lua colon call such
        // as obj:OnDestroy().
        LuaScriptMgr.CheckArgsCount(L, 1);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        obj.OnDestroy();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int addALLTextureObj(IntPtr L)
    {
        // Takes two arguments: the component at index 1 and the GameObject to add at index 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
        obj.addALLTextureObj(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int addDotObj(IntPtr L)
    {
        // Uses the same two-argument layout as addALLTextureObj, but forwards to addDotObj.
        LuaScriptMgr.CheckArgsCount(L, 2);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
        obj.addDotObj(arg0);
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int NotSort(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        // Takes only the component and pushes nothing back, so the Lua call returns no values.
        obj.NotSort();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AnimLeft(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        // AnimLeft and AnimRight share the same one-argument layout and return no values to Lua.
        obj.AnimLeft();
        return 0;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int AnimRight(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        noticeTextureMove obj = LuaScriptMgr.GetNetObject<noticeTextureMove>(L, 1);
        obj.AnimRight();
        return 0;
    }
}
