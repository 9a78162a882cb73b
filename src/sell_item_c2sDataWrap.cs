/*
 * Exposes msg_class.sell_item_c2s.Data to Lua through static callbacks. Register hands the regs
 * method table and the fields accessor table to LuaScriptMgr.RegisterLib under the name
 * msg_class.sell_item_c2s_Data. After that, scripts can build instances with New, read and write
 * msgid, auth, slot and num, and call Marshal, Unmarshal and ToString. Each callback reads its
 * arguments from the Lua stack L, acts on the Data object and returns the number of values it
 * pushed back.
 */
using System;
using UnityEngine;
using LuaInterface;

public class sell_item_c2sDataWrap
{
    public sell_item_c2sDataWrap(){}
	/// <summary>
	/// Methods reachable on the registered name. __tostring is the metamethod Lua's tostring
	/// invokes and is bound to Lua_ToString, while ToString is an ordinary method that demands
	/// exactly one argument.
	/// </summary>
	static public LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createsell_item_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry pairs a Lua field name with the getter run on reads and the setter run on
	/// assignments.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("slot", get_slot, set_slot),
		new LuaField("num", get_num, set_num),
	};

    /// <summary>
    /// Chooses the Data constructor by Lua argument count. No arguments selects the default
    /// constructor. Two numbers are truncated and go to the (int, int) constructor, so New(4.7, 2)
    /// passes 4 and 2. Any other count raises a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createsell_item_c2sData(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			msg_class.sell_item_c2s.Data obj = new msg_class.sell_item_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			msg_class.sell_item_c2s.Data obj = new msg_class.sell_item_c2s.Data(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
        LuaDLL.luaL_error(L, "invalid arguments to method: sell_item_c2s.Data.New");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.sell_item_c2s.Data));
		return 1;
	}

    /// <summary>
    /// Must run on a Lua state before scripts use msg_class.sell_item_c2s_Data; System.Object is
    /// given to RegisterLib as the base type name.
    /// </summary>
    public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "msg_class.sell_item_c2s_Data", typeof(msg_class.sell_item_c2s.Data), regs, fields, "System.Object");
    }

	/// <summary>
	/// Stack index 1 holds the value being indexed. GetLuaObject yields null when that value maps
	/// to no C# object, and the error text then distinguishes a plain Lua table from nil or any
	/// other value. The cast that follows expects a sell_item_c2s.Data.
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

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        // msgid goes out through Push as a plain value, whereas auth below goes through
        // PushObject.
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

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        LuaScriptMgr.PushObject(L, obj.auth);		
		return 1;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_slot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name slot");
            else
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
        }

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.slot);		
		return 1;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null )
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name num");
            else
                LuaDLL.luaL_error(L, "attempt to index num on a nil value");
        }

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        LuaScriptMgr.Push(L, obj.num);		
		return 1;
		
	}

	/// <summary>
	/// Lua assignment supplies object, key and value in that order, so the new value sits at index
	/// 3. The ushort cast drops any fraction, so 7.9 becomes 7. Nothing is pushed, hence 0.
	/// </summary>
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

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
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

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        // auth is fetched as an http_auth object instead of a number.
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);		
		return 0;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_slot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name slot");
            else
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
        }

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        obj.slot = (int)LuaScriptMgr.GetNumber(L, 3);		
		return 0;
		
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name num");
            else
                LuaDLL.luaL_error(L, "attempt to index num on a nil value");
        }

        msg_class.sell_item_c2s.Data obj = (msg_class.sell_item_c2s.Data)o;
        obj.num = (int)LuaScriptMgr.GetNumber(L, 3);		
		return 0;
		
	}

    /// <summary>
    /// When the value maps to a C# object, its own ToString is used; otherwise the fixed
    /// table-style text is returned instead of raising an error.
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
            LuaScriptMgr.Push(L, "Table: msg_class.sell_item_c2s_Data");
        }

		return 1;
    }

	/// <summary>
	/// Called as obj:Marshal(stream), with Data at index 1 and the OctetsStream at 2, and
	/// CheckArgsCount insists on exactly two. The stream returned by Data.Marshal is the single
	/// result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.sell_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same two arguments as Marshal, but this calls Data.Unmarshal on the stream and pushes the
	/// stream it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.sell_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.sell_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.sell_item_c2s.Data>(L, 1);
		string o =obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
