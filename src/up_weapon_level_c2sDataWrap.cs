/*
 * Exposes msg_class.up_weapon_level_c2s.Data to Lua. Register passes LuaScriptMgr.RegisterLib two
 * tables: regs holds the callable methods and fields holds the getter/setter pairs. The class is
 * registered under the Lua name msg_class.up_weapon_level_c2s_Data with System.Object as its base.
 * Each callback takes the Lua state, reads its arguments from fixed stack slots, acts on the C#
 * object and returns how many values it pushed back. The getters and setters share one guard that
 * turns an unresolved object at slot 1 into a Lua error, while Marshal and Unmarshal pass an
 * OctetsStream through the object's own serialization.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class up_weapon_level_c2sDataWrap
{
	public up_weapon_level_c2sDataWrap() {}
	/// <summary>
	/// Method table given to RegisterLib; each entry binds a Lua-visible name to a static callback
	/// below, New maps to the constructor wrapper, and __tostring gives Lua's tostring() a readable
	/// result.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createup_weapon_level_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};
	
	/// <summary>
	/// Property table: each entry pairs a getter with a setter, so reading obj.slot in Lua runs
	/// get_slot and assigning to it runs set_slot.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("slot", new LuaCSFunction(get_slot), new LuaCSFunction(set_slot)),
		new LuaField("consum_slots", new LuaCSFunction(get_consum_slots), new LuaCSFunction(set_consum_slots)),
	};
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _Createup_weapon_level_c2sData(IntPtr L)
	{
		// lua_gettop returns the number of arguments Lua passed, and that count alone selects the
		// constructor overload.
		int count = LuaDLL.lua_gettop(L);
		
		// With no arguments the parameterless constructor is used.
		if (count == 0)
		{
		    msg_class.up_weapon_level_c2s.Data gen_ret = new msg_class.up_weapon_level_c2s.Data();
			LuaScriptMgr.PushObject(L, gen_ret);
			return 1;
		}
		else if (count == 2)
		{
            // The first argument is cast to uint and the second must convert to a List<uint>; a
            // fractional number is truncated toward zero, so New(3.9, list) passes 3.
            uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
            System.Collections.Generic.List<uint> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<uint>>(L, 2);
		    
			msg_class.up_weapon_level_c2s.Data obj = new msg_class.up_weapon_level_c2s.Data(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		// Any other argument count, such as 1 or 3, is rejected with a Lua error naming the
		// method; the return of 0 means no values were pushed.
		LuaDLL.luaL_error(L, "invalid arguments to method: up_weapon_level_c2s.Data.New");
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int GetClassType(IntPtr L)
	{
		// Pushes the Type object itself so scripts can compare or inspect the wrapped class.
		LuaScriptMgr.Push(L, typeof(msg_class.up_weapon_level_c2s.Data));
		return 1;
	}
	public static void Register(IntPtr L)
	{
		// The Lua name uses an underscore where the C# type nests Data inside up_weapon_level_c2s.
		LuaScriptMgr.RegisterLib(L, "msg_class.up_weapon_level_c2s_Data", typeof(msg_class.up_weapon_level_c2s.Data), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_msgid(IntPtr L)
	{
        // Slot 1 is the object being indexed; a null here means it did not resolve to a wrapped C#
        // object, and the two messages tell a plain Lua table apart from nil or any other value.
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
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
		// msgid is a number, so Push sends it as a Lua number; returning 1 tells Lua one result is
		// on the stack.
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
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
		// auth is an object rather than a number, so it goes through PushObject instead of the
		// numeric Push.
		LuaScriptMgr.PushObject(L, obj.auth);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_slot(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name slot");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
            }
        }
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.slot);
        return 1;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_consum_slots(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name consum_slots");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index consum_slots on a nil value");
            }
        }
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
		// The list is a C# object, so like auth it is pushed with PushObject.
		LuaScriptMgr.PushObject(L, obj.consum_slots);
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
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
        // Setters take the new value from slot 3, with the target object at slot 1; the double is
        // cast to ushort, so 7.8 is stored as 7 and numbers outside 0 to 65535 are not checked
        // here. Returning 0 pushes nothing back.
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
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
        // GetNetObject converts the value at slot 3 to http_auth, and that object replaces the
        // previous auth reference.
        obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
        return 0;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_slot(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name slot");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
            }
        }
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
        // slot uses a uint cast, so a negative or fractional Lua number is not rejected here.
        obj.slot = (uint)LuaScriptMgr.GetNumber(L, 3);
        return 0;
    }
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_consum_slots(IntPtr L)
	{
        object o = LuaScriptMgr.GetLuaObject(L, 1);
        if (o == null)
        {
            LuaTypes t = LuaDLL.lua_type(L,1);

	        if (t==LuaTypes.LUA_TTABLE)
            {
                LuaDLL.luaL_error(L, "unknown member name consum_slots");
            }
            else
            {
                LuaDLL.luaL_error(L, "attempt to index consum_slots on a nil value");
            }
        }
        msg_class.up_weapon_level_c2s.Data obj = (msg_class.up_weapon_level_c2s.Data)o;
        // Assigns the list from slot 3 in place of the old one instead of editing the existing
        // list.
        obj.consum_slots = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<uint>>(L, 3);
        return 0;
    }
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
        // Backs the __tostring metamethod: a resolved object uses its own ToString, otherwise the
        // fixed class label is pushed instead of raising an error.
        object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            LuaScriptMgr.Push(L, "Table: msg_class.up_weapon_level_c2s_Data");
        }

        return 1;
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
    {
        // Exactly two arguments are required: the message at slot 1 and the OctetsStream at slot
        // 2.
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.up_weapon_level_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.up_weapon_level_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // The stream returned by the object's Marshal is pushed back as the single Lua result.
        OctetsStream o = obj.Marshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;        
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 2);
        msg_class.up_weapon_level_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.up_weapon_level_c2s.Data>(L, 1);
        OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
        // Unmarshal reads into obj from the stream, and the stream it returns is handed back to
        // Lua.
        OctetsStream o = obj.Unmarshal(arg0);
        LuaScriptMgr.PushObject(L, o);
        return 1;        
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
    {
        // Unlike Lua_ToString, this requires exactly one argument that converts to Data and has no
        // fallback label.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.up_weapon_level_c2s.Data o = LuaScriptMgr.GetNetObject<msg_class.up_weapon_level_c2s.Data>(L, 1);
        string s = o.ToString();
        LuaScriptMgr.Push(L, s);
        return 1;        
	}

}
