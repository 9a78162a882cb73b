/*
 * Publishes msg_class.series_pray_c2s.Data to Lua as msg_class.series_pray_c2s_Data, with fields
 * msgid, auth and praytype plus New, Marshal, Unmarshal and ToString. Register must be run on a
 * state first. Field reads and writes then go through the getter and setter pairs, each resolving
 * the C# object at stack index 1. praytype is narrowed to a byte both when constructing and when
 * assigning.
 */
using System;
using UnityEngine;
using LuaInterface;

public class series_pray_c2sDataWrap
{
    public series_pray_c2sDataWrap(){}
	static public LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createseries_pray_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// praytype is the only message-specific field; msgid and auth follow the same pattern as the
	/// other request wrappers.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("praytype", get_praytype, set_praytype),
	};

    /// <summary>
    /// Two paths exist. No arguments selects the default constructor, and one number selects the
    /// byte constructor. Any other argument count is rejected with a Lua error.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _Createseries_pray_c2sData(IntPtr L)
    {
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
			msg_class.series_pray_c2s.Data obj = new msg_class.series_pray_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The byte cast drops any fraction, so New(2.6) constructs with 2.
			byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
			msg_class.series_pray_c2s.Data obj = new msg_class.series_pray_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
        LuaDLL.luaL_error(L, "invalid arguments to method: series_pray_c2s.Data.New");
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.series_pray_c2s.Data));
		return 1;
	}

    /// <summary>
    /// Installs regs and fields so Lua can reach this type by its registered name.
    /// </summary>
    public static void Register(IntPtr L)
    {
		LuaScriptMgr.RegisterLib(L, "msg_class.series_pray_c2s_Data", typeof(msg_class.series_pray_c2s.Data), regs, fields, "System.Object");
    }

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

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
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

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
        LuaScriptMgr.PushObject(L, obj.auth);		
		return 1;
		
	}

	/// <summary>
	/// Reads use stack index 1 as the object and fail with a Lua error if it maps to nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_praytype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name praytype");
            else
                LuaDLL.luaL_error(L, "attempt to index praytype on a nil value");
        }

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
        // praytype is returned as a plain value with Push.
        LuaScriptMgr.Push(L, obj.praytype);		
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

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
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

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);		
		return 0;
		
	}

	/// <summary>
	/// The assigned value comes from index 3, after object and key.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_praytype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

        if (o == null)
        {
            LuaTypes types = LuaDLL.lua_type(L, 1);

             if (types == LuaTypes.LUA_TTABLE)
			    LuaDLL.luaL_error(L, "unknown member name praytype");
            else
                LuaDLL.luaL_error(L, "attempt to index praytype on a nil value");
        }

        msg_class.series_pray_c2s.Data obj = (msg_class.series_pray_c2s.Data)o;
        // Narrowed to byte, so 3.9 is stored as 3.
        obj.praytype = (byte)LuaScriptMgr.GetNumber(L, 3);		
		return 0;
		
	}

    /// <summary>
    /// Gives the object's own text, or the fixed type-labelled string if nothing is mapped at index
    /// 1.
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
            LuaScriptMgr.Push(L, "Table: msg_class.series_pray_c2s_Data");
        }

		return 1;
    }

	/// <summary>
	/// CheckArgsCount requires the Data object and an OctetsStream, and the stream Data.Marshal
	/// returns is pushed as the result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.series_pray_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.series_pray_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Mirrors Marshal but runs Data.Unmarshal on the supplied stream.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.series_pray_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.series_pray_c2s.Data>(L, 1);
		OctetsStream arg0 =LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o =obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument is accepted, and it is fetched as series_pray_c2s.Data.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.series_pray_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.series_pray_c2s.Data>(L, 1);
		string o =obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
