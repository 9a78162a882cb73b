/*
 * Binds msg_class.sell_item_list_c2s.Data to Lua so scripts can create it, access msgid, auth and
 * slots as fields, and serialize it through an OctetsStream. Register installs regs and fields
 * under msg_class.sell_item_list_c2s_Data. Every accessor resolves the object at stack index 1
 * before touching its members. Unlike the single-item message, the payload here is a
 * List<msg_class.item_list> passed as one object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class sell_item_list_c2sDataWrap
{
    public sell_item_list_c2sDataWrap(){}
	static public LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createsell_item_list_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Three accessors; slots holds the whole item list rather than a single number.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("slots", get_slots, set_slots),
	};

    /// <summary>
    /// Zero arguments build an empty Data. One argument must be retrievable as a
    /// List&lt;item_list&gt; and is handed to the one-parameter constructor. Any other count ends
    /// in a Lua error naming sell_item_list_c2s.Data.New.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createsell_item_list_c2sData(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			msg_class.sell_item_list_c2s.Data obj = new msg_class.sell_item_list_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// GetNetObject fetches the argument as a C# List, not a plain Lua array table.
			System.Collections.Generic.List<msg_class.item_list> arg0 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.item_list>>(L, 1);
			msg_class.sell_item_list_c2s.Data obj = new msg_class.sell_item_list_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
        LuaDLL.luaL_error(L, "invalid arguments to method: sell_item_list_c2s.Data.New");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.sell_item_list_c2s.Data));
		return 1;
	}

    /// <summary>
    /// Call once per Lua state before scripts reference msg_class.sell_item_list_c2s_Data.
    /// </summary>
    public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "msg_class.sell_item_list_c2s_Data", typeof(msg_class.sell_item_list_c2s.Data), regs, fields, "System.Object");
    }

	/// <summary>
	/// On a null lookup, a Lua table at index 1 yields "unknown member name", and anything else
	/// yields the nil-index message.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name msgid");
            else
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.msgid);		
		return 1;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name auth");
            else
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        LuaScriptMgr.PushObject(L, obj.auth);		
		return 1;
		
	}

	/// <summary>
	/// The list is pushed with PushObject, the same way as auth, rather than with the value Push
	/// used for msgid.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name slots");
            else
                LuaDLL.luaL_error(L, "attempt to index slots on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        LuaScriptMgr.PushObject(L, obj.slots);		
		return 1;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name msgid");
            else
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        // The value at index 3 is truncated to ushort, so 12.5 stores 12.
        obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);		
		return 0;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name auth");
            else
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);		
		return 0;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_slots(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name slots");
            else
                LuaDLL.luaL_error(L, "attempt to index slots on a nil value");
        }

        msg_class.sell_item_list_c2s.Data obj = (msg_class.sell_item_list_c2s.Data)o;
        // The assigned value must be retrievable as a List<item_list>; it replaces the whole slots
        // list.
        obj.slots = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.item_list>>(L, 3);		
		return 0;
		
	}

    /// <summary>
    /// Falls back to the fixed "Table: msg_class.sell_item_list_c2s_Data" string when index 1 maps
    /// to no C# object.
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
            LuaScriptMgr.Push(L, "Table: msg_class.sell_item_list_c2s_Data");
        }

		return 1;
    }

	/// <summary>
	/// Expects the Data object and an OctetsStream, exactly two arguments, and pushes the stream
	/// Data.Marshal returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.sell_item_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_list_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.sell_item_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_list_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Strict variant of Lua_ToString that requires a single Data argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.sell_item_list_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_list_c2s.Data>(L, 1);
		string o =obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
