/*
 * Exposes ViewPresenter to Lua: Register passes seven methods and five fields to
 * LuaScriptMgr.RegisterLib under the name ViewPresenter, with BaseLua as the base. Each Lua call
 * lands in a static callback here. The callback pulls the presenter from stack slot 1, converts
 * the remaining slots to C# values, calls the matching ViewPresenter method and pushes at most one
 * result back. The four group fields are dictionaries of ViewModel objects keyed by int or string,
 * and scripts can read them or replace them whole. Models is registered with no setter. The class
 * holds no state beyond its two static tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

//该类为生成类，不可手动修改。
public class ViewPresenterWrap
{
    /// <summary>
    /// Empty constructor; the binding uses only static members.
    /// </summary>
    public ViewPresenterWrap()
    {
    }

    /// <summary>
    /// Maps Lua method names to callbacks. The four lookups and ShowMessageBox read the presenter
    /// from argument 1, so scripts call them with colon syntax such as p:GetObjectById(3), which
    /// passes p as that first argument.
    /// </summary>
    public static LuaMethod[] regs = new LuaMethod[]
    {
		new LuaMethod("GetObjectById", GetObjectById),
        new LuaMethod("GetObjectByName", GetObjectByName),
        new LuaMethod("GetObjectByPath", GetObjectByPath),
        new LuaMethod("GetObjectByGroup", GetObjectByGroup),
        new LuaMethod("ShowMessageBox", ShowMessageBox),
		new LuaMethod("New", _CreateViewPresenter),
		new LuaMethod("GetClassType", GetClassType),
    };
   
    /// <summary>
    /// Models is given null as its setter, so only a getter is supplied for it; the other four
    /// fields take whole replacement dictionaries.
    /// </summary>
    static LuaField[] fields = new LuaField[]
    {
		new LuaField("Models", get_Models, null),
        new LuaField("ByIdGroup", get_ByIdGroup, set_ByIdGroup),
        new LuaField("ByNameGroup", get_ByNameGroup, set_ByNameGroup),
        new LuaField("ByPathGroup", get_ByPathGroup, set_ByPathGroup),
        new LuaField("ByGroup", get_ByGroup, set_ByGroup),
    };

    /// <summary>
    /// Accepts only a call with no arguments, like ViewModel.New. Here the new presenter is pushed
    /// through the UnityEngine.Object overload of Push instead of PushObject.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateViewPresenter(IntPtr L)
    {
        int count = LuaDLL.lua_gettop(L);

        if (count == 0)
        {
            ViewPresenter obj = new ViewPresenter();
            LuaScriptMgr.Push(L, (UnityEngine.Object)obj);
            return 1;
        }
        else
        {
            return LuaDLL.luaL_error(L, "invalid arguments to method: ViewPresenter.New");
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
    {
        // Pushes the System.Type for ViewPresenter as the single result and reads no arguments.
        LuaScriptMgr.Push(L, typeof(ViewPresenter));
        return 1;
    }

    public static void Register(IntPtr L)
    {
        // BaseLua is named as the base here, whereas ViewModel registers with System.Object.
        LuaScriptMgr.RegisterLib(L, "ViewPresenter", typeof(ViewPresenter), regs, fields, "BaseLua");
    }
    
    /// <summary>
    /// Getter for Models. When slot 1 does not resolve to a .NET object, a table there yields
    /// "unknown member name" and any other Lua type yields the nil message.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_Models(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name Models");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index Models on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        // PushObject is used for Models and for all four dictionaries, unlike ViewModel's numeric
        // getters.
        LuaScriptMgr.PushObject(L, ret.Models);
        return 1;
    }

    /// <summary>
    /// Same lookup and error handling as get_Models, returning the int-to-ViewModel dictionary.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ByIdGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByIdGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByIdGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        LuaScriptMgr.PushObject(L, ret.ByIdGroup);
        return 1;
    }

    /// <summary>
    /// Same pattern, returning the string-keyed dictionary of lists.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ByNameGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByNameGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByNameGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        LuaScriptMgr.PushObject(L, ret.ByNameGroup);
        return 1;
    }

    /// <summary>
    /// Same pattern, returning the path dictionary, which has the same type as ByNameGroup.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ByPathGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByPathGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByPathGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        LuaScriptMgr.PushObject(L, ret.ByPathGroup);
        return 1;
    }

    /// <summary>
    /// Same pattern, returning the int-keyed dictionary of lists.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_ByGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        LuaScriptMgr.PushObject(L, ret.ByGroup);
        return 1;
    }

    /// <summary>
    /// Replaces ByIdGroup as a whole: slot 1 is checked as in the getters, and the value at slot 3
    /// is requested as a Dictionary&lt;int, ViewModel&gt;.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ByIdGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByIdGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByIdGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        // One int key maps to exactly one ViewModel here, while ByGroup maps an int to a list.
        ret.ByIdGroup = LuaScriptMgr.GetNetObject<Dictionary<int, ViewModel>>(L, 3);
        return 0;
    }    

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ByNameGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByNameGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByNameGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        // Name and path tables map a string to a List<ViewModel>, so one key can hold several
        // entries.
        ret.ByNameGroup = LuaScriptMgr.GetNetObject<Dictionary<string, List<ViewModel>>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ByPathGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByPathGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByPathGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        // Same dictionary type as ByNameGroup, read from slot 3.
        ret.ByPathGroup = LuaScriptMgr.GetNetObject<Dictionary<string, List<ViewModel>>>(L, 3);
        return 0;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_ByGroup(IntPtr L)
    {
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

            if (types == LuaTypes.LUA_TTABLE)
            {
                return LuaDLL.luaL_error(L, "unknown member name ByGroup");
            }
            else
            {
                return LuaDLL.luaL_error(L, "attempt to index ByGroup on a nil value");
            }
        }

        ViewPresenter ret = (ViewPresenter)obj;
        // Requested as Dictionary<int, List<ViewModel>>. Passing the single-value dictionary used
        // by ByIdGroup would not match this type.
        ret.ByGroup = LuaScriptMgr.GetNetObject<Dictionary<int, List<ViewModel>>>(L, 3);
        return 0;
    }
    
    /// <summary>
    /// Expects two values: the presenter and the id. p:GetObjectById(7) supplies both, while
    /// p.GetObjectById(7) supplies only one value and does not pass the count check.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetObjectById(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ViewPresenter obj = LuaScriptMgr.GetNetObject<ViewPresenter>(L, 1);
        // The Lua number is truncated to int, so 7.8 looks up 7.
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        ViewModel ret = obj.GetObjectById(arg0);
        // The single ViewModel result is pushed with PushObject and counted as one return value.
        LuaScriptMgr.PushObject(L, ret);
        return 1;
    }

    /// <summary>
    /// Same shape as GetObjectById, but the key is read with GetLuaString and the result is a
    /// List&lt;ViewModel&gt;.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetObjectByName(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ViewPresenter obj = LuaScriptMgr.GetNetObject<ViewPresenter>(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        List<ViewModel> ret = obj.GetObjectByName(arg0);
        LuaScriptMgr.PushObject(L, ret);
        return 1;
    }

    /// <summary>
    /// Same as GetObjectByName, but the string goes to GetObjectByPath.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetObjectByPath(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ViewPresenter obj = LuaScriptMgr.GetNetObject<ViewPresenter>(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        List<ViewModel> ret = obj.GetObjectByPath(arg0);
        LuaScriptMgr.PushObject(L, ret);
        return 1;
    }

    /// <summary>
    /// Same as GetObjectById in argument handling, but the result is a list.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetObjectByGroup(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        ViewPresenter obj = LuaScriptMgr.GetNetObject<ViewPresenter>(L, 1);
        System.Int32 arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
        List<ViewModel> ret = obj.GetObjectByGroup(arg0);
        LuaScriptMgr.PushObject(L, ret);
        return 1;
    }

    /// <summary>
    /// Expects nine values: the presenter at slot 1 and eight arguments in slots 2 through 9,
    /// passed in stack order to ViewPresenter.ShowMessageBox.
    /// </summary>
    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int ShowMessageBox(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 9);
        ViewPresenter obj = LuaScriptMgr.GetNetObject<ViewPresenter>(L, 1);
        System.String arg0 = LuaScriptMgr.GetLuaString(L, 2);
        System.String arg1 = LuaScriptMgr.GetLuaString(L, 3);
        System.String arg2 = LuaScriptMgr.GetLuaString(L, 4);
        // Only slot 5, the fourth argument after the presenter, is read as a number and truncated
        // to int; the other seven are read as strings.
        System.Int32 arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
        System.String arg4 = LuaScriptMgr.GetLuaString(L, 6);
        System.String arg5 = LuaScriptMgr.GetLuaString(L, 7);
        System.String arg6 = LuaScriptMgr.GetLuaString(L, 8);
        System.String arg7 = LuaScriptMgr.GetLuaString(L, 9);
        obj.ShowMessageBox(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7);
        // Returns 0 because nothing is pushed back to Lua.
        return 0;
    }
}
