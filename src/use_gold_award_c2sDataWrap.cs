/*
 * Makes msg_class.use_gold_award_c2s.Data usable from Lua by registering a table of method
 * callbacks and a table of field accessors under msg_class.use_gold_award_c2s_Data. Lua calls
 * enter through these static callbacks, which pull arguments off the Lua stack, act on the C#
 * object and report how many results they pushed. The four accessor pairs share one check for an
 * unresolved object at slot 1, and Marshal and Unmarshal route an OctetsStream through the
 * object's own serialization. The pattern matches the up_weapon_level_c2s wrapper; only the fields
 * and the two-argument constructor differ.
 */
using System;
using LuaInterface;

public class use_gold_award_c2sDataWrap
{
	public use_gold_award_c2sDataWrap() {}
	/// <summary>
	/// regs exposes New, type lookup, serialization and string conversion; the quoted names are
	/// what scripts call.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createuse_gold_award_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};
	
	/// <summary>
	/// Four fields, each mapped to a getter for reads and a setter for assignments from Lua.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("awardid", new LuaCSFunction(get_awardid), new LuaCSFunction(set_awardid)),
		new LuaField("actid", new LuaCSFunction(get_actid), new LuaCSFunction(set_actid)),
	};
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Createuse_gold_award_c2sData(IntPtr L)
	{
		// The argument count picks between the default constructor and the two-number one.
		int count = LuaDLL.lua_gettop(L);
		
		if (count == 0)
		{
		    msg_class.use_gold_award_c2s.Data gen_ret = new msg_class.use_gold_award_c2s.Data();
			LuaScriptMgr.PushObject(L, gen_ret);
			return 1;
		}
		else if (count == 2)
		{
            // Both arguments are numbers, the first cast to ushort and the second to uint, so
            // New(12, 4000) passes 12 and 4000, while a first value above 65535 is not checked
            // here.
            ushort arg0 = (ushort)LuaScriptMgr.GetNumber(L, 1);
            uint arg1 = (uint)LuaScriptMgr.GetNumber(L, 2);
		    
			msg_class.use_gold_award_c2s.Data obj = new msg_class.use_gold_award_c2s.Data(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Counts other than 0 or 2 end in this Lua error, and nothing is pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: use_gold_award_c2s.Data.New");
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.use_gold_award_c2s.Data));
		return 1;
	}
	public static void Register(IntPtr L)
	{
		// The name given to RegisterLib is the one scripts use to reach New and the fields.
		LuaScriptMgr.RegisterLib(L, "msg_class.use_gold_award_c2s_Data", typeof(msg_class.use_gold_award_c2s.Data), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
	{
        // When slot 1 is not a wrapped object, a Lua table gets the unknown-member message and any
        // other value gets the nil-index message.
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_auth(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
		// auth is the only field here that is an object, so it alone is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_awardid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name awardid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index awardid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
		// awardid is pushed as a Lua number, like msgid and actid.
		LuaScriptMgr.Push(L, obj.awardid);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_actid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name actid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.actid);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_msgid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name msgid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
        // The value comes from slot 3 and the ushort cast truncates toward zero, so 2.5 is stored
        // as 2.
        obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_auth(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name auth");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
        // Replaces the auth reference with the http_auth object converted from slot 3.
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_awardid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name awardid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index awardid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
        // awardid is stored as ushort, so it cannot hold values above 65535, and larger numbers
        // are not checked here.
        obj.awardid = (ushort)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_actid(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name actid");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
            }
        }
        msg_class.use_gold_award_c2s.Data obj = (msg_class.use_gold_award_c2s.Data)o;
        // actid uses a uint cast, so a negative number from Lua is not rejected here.
        obj.actid = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // Used for Lua's tostring; without a resolved object it returns the fixed label instead of
        // raising an error.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.use_gold_award_c2s_Data");
        }

        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
    {
        // Requires exactly the message at slot 1 and the OctetsStream at slot 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.use_gold_award_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_gold_award_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Serializes through the object's Marshal and returns the stream it gives back as the one
        // Lua result.
        OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;        
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.use_gold_award_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_gold_award_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Fills the object from the stream, then returns the stream from Unmarshal to Lua.
        OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;        
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
    {
        // Requires exactly one argument and calls ToString on it directly, without the fallback
        // label used by Lua_ToString.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.use_gold_award_c2s.Data o = LuaScriptMgr.GetNetObject<msg_class.use_gold_award_c2s.Data>(L, 1);
        string s = o.ToString();
        LuaScriptMgr.Push(L, s);
        return 1;        
	}

}
