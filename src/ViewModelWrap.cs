/*
 * Exposes the ViewModel class to Lua scripts through the LuaInterface binding layer. Register
 * hands the method table and the field table to LuaScriptMgr.RegisterLib under the Lua name
 * ViewModel, with System.Object named as the base. After that, scripts can create instances with
 * New and read or write six fields, each routed to one get_ or set_ callback here. Every accessor
 * takes its target object from stack slot 1 and raises a Lua error when none is found there.
 * Getters push one value and return 1, while setters read their value from slot 3 and return 0.
 */
using System;
using UnityEngine;
using LuaInterface;

//该类为生成类，不可手动修改。
public class ViewModelWrap
{
    /// <summary>
    /// The constructor does nothing; every member the binding uses is static.
    /// </summary>
    public ViewModelWrap()
    {
    }

    /// <summary>
    /// Pairs each Lua-visible method name with a static callback marked for native invocation;
    /// RegisterLib receives this array as the method list.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
		new LuaMethod("New", _CreateViewModel),
		new LuaMethod("GetClassType", GetClassType),
    };
   
    /// <summary>
    /// Pairs each Lua field name with its getter and setter; the same names appear in each
    /// accessor's error strings, so renaming a field means changing both places.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
		new LuaField("ID", get_ID, set_ID),
        new LuaField("groupId", get_groupId, set_groupId),
        new LuaField("type", get_type, set_type),
        new LuaField("name", get_name, set_name),
        new LuaField("path", get_path, set_path),
        new LuaField("uiObj", get_uiObj, set_uiObj),
    };

    /// <summary>
    /// Handles ViewModel.New and accepts only a call with no arguments. ViewModel.New() gives a
    /// count of 0 and returns one new object, while ViewModel:New() or ViewModel.New(5) gives a
    /// count of 1 and raises a Lua error.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateViewModel(IntPtr L)
    {
        // lua_gettop returns the number of values on the stack, which on entry is the argument
        // count.
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            ViewModel obj = new ViewModel();
            // Pushes the new object through PushObject and reports one return value.
            LuaScriptMgr.PushObject(L, obj);
            return 1;
        }
        else
        {
            // luaL_error raises a Lua error rather than returning normally; the return only
            // satisfies the int signature.
            return LuaDLL.luaL_error(L, "invalid arguments to method: ViewModel.New");
        }
    }

    /// <summary>
    /// Reads no arguments and pushes the System.Type for ViewModel as the single result.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(ViewModel));
        return 1;
    }

    /// <summary>
    /// Must run on a live Lua state before any script uses ViewModel, since only then are regs and
    /// fields installed.
    /// </summary>
    public static void Register(IntPtr L)
    {
        LuaScriptMgr.RegisterLib(L, "ViewModel", typeof(ViewModel), regs, fields, "System.Object");
    }

    /// <summary>
    /// Getter for ID. When slot 1 does not resolve to a .NET object, the Lua type of slot 1 picks
    /// the message: a table means the name is unknown on a script table, and anything else is
    /// reported as indexing nil.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ID(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ID");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        // The cast assumes slot 1 holds a ViewModel; any other .NET type there throws
        // InvalidCastException.
        ViewModel ret =(ViewModel)obj;
        // ID is pushed as an Int32, so Lua sees it as a number.
        LuaScriptMgr.Push(L, (Int32)ret.ID);
        return 1;
    }
    
    /// <summary>
    /// Same slot 1 lookup and error choice as get_ID, applied to groupId.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_groupId(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name groupId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index groupId on a nil value");
            }
        }

       ViewModel ret = (ViewModel)obj;
        LuaScriptMgr.Push(L, (Int32)ret.groupId);
        return 1;
    }

    /// <summary>
    /// Same pattern as get_ID, but the value is pushed without a cast, so the overload follows the
    /// field's declared type.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index type on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        LuaScriptMgr.Push(L, ret.type);
        return 1;
    }

    /// <summary>
    /// Same pattern as get_ID, for name.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name name");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        LuaScriptMgr.Push(L, ret.name);
        return 1;
    }

    /// <summary>
    /// Same pattern as get_ID, for path.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_path(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name path");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index path on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        LuaScriptMgr.Push(L, ret.path);
        return 1;
    }

    /// <summary>
    /// Getter for uiObj, with the usual slot 1 checks.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_uiObj(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name uiObj");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index uiObj on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // The cast makes the call bind to the UnityEngine.Object overload of Push.
        LuaScriptMgr.Push(L, (UnityEngine.Object)ret.uiObj);
        return 1;
    }

    /// <summary>
    /// Setter for ID. Slot 1 is checked exactly as in the getters, the new value comes from slot 3,
    /// and 0 is returned because nothing is pushed.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ID(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ID");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ID on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // The cast truncates the Lua number toward zero: 3.9 stores 3 and -2.5 stores -2. In an
        // unchecked context, values outside the Int32 range give an unspecified result.
        ret.ID = (Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
    
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_groupId(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name groupId");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index groupId on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // Same truncation as set_ID: a script writing 4.5 stores 4 in groupId.
        ret.groupId = (Int32)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_type(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name type");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index type on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // The new value is read from slot 3 as a string; slot 2 is not read.
        ret.type = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_name(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name name");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index name on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // name is read from slot 3 with GetString, the same way as type.
        ret.name = LuaScriptMgr.GetString(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_path(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name path");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index path on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // path is read from slot 3 with GetString, the same way as type.
        ret.path = LuaScriptMgr.GetString(L, 3);
        return 0;
    }




    /// <summary>
    /// Setter for uiObj; same slot 1 checks as the other setters.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_uiObj(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name uiObj");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index uiObj on a nil value");
            }
        }

        ViewModel ret = (ViewModel)obj;
        // Slot 3 is requested as a GameObject, although get_uiObj hands the value back typed as
        // UnityEngine.Object.
        ret.uiObj = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
        
        return 0;
    }
}
