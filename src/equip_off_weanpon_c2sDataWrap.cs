/*
 * Exposes equip_off_weanpon_c2s.Data to Lua. Register hands the method table regs and the property
 * table fields to LuaScriptMgr.RegisterLib under the name msg_class.equip_off_weanpon_c2s_Data.
 * Every other member is a static callback that Lua invokes with a state pointer: it reads its
 * arguments from the Lua stack, works on the wrapped Data instance, pushes any result and returns
 * how many values it pushed. The property accessors share one error pattern for a missing object.
 * Marshal, Unmarshal and ToString forward directly to the Data methods of the same name.
 */
using System;
using LuaInterface;
using msg_class;

public class equip_off_weanpon_c2sDataWrap
{
	/// <summary>
	/// Entries Lua can call on the registered class; "New" maps to the creator below and
	/// "__tostring" to Lua_ToString, so printing an instance from Lua goes through Data.ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createequip_off_weanpon_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString))
	};

	/// <summary>
	/// Each exposed property pairs a getter and a setter; both expect the Data instance in stack
	/// slot 1, and setters take the new value from slot 3.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("slot", new LuaCSFunction(get_slot), new LuaCSFunction(set_slot)),
		new LuaField("heroid", new LuaCSFunction(get_heroid), new LuaCSFunction(set_heroid))
	};

	/// <summary>
	/// Picks a constructor by argument count: 0 gives a default Data, 2 passes a UInt32 and a
	/// UInt64 positionally, so New(5, 1001) calls new Data(5, 1001); any other count raises a Lua
	/// error and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createequip_off_weanpon_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) 
		{
			equip_off_weanpon_c2s.Data obj = new equip_off_weanpon_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		if (count == 2) 
		{
			System.UInt32 arg0 = (System.UInt32)LuaScriptMgr.GetNumber(L, 1);
			System.UInt64 arg1 = (System.UInt64)LuaScriptMgr.GetNumber(L, 2);
			equip_off_weanpon_c2s.Data obj = new equip_off_weanpon_c2s.Data(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: equip_off_weanpon_c2s.Data.New");
		return 0;
	}

	/// <summary>
	/// Pushes the CLR Type of Data, not an instance, so Lua code can compare or reflect on it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(equip_off_weanpon_c2s.Data));

		return 1;
	}

	/// <summary>
	/// Lua code can reach msg_class.equip_off_weanpon_c2s_Data only after this call; the last
	/// argument names System.Object as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.equip_off_weanpon_c2s_Data", typeof(equip_off_weanpon_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		// A null here means slot 1 is not a wrapped object; a Lua table gets the unknown-member
		// message, and anything else, nil included, gets the nil-index message.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		// luaL_error does not return to this code, so the cast is reached only with a non-null
		// object in slot 1.
		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		// auth is an http_auth object, so it is pushed with PushObject as a reference, unlike the
		// numeric fields, which go through Push.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_slot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.slot);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.heroid);
		return 1;
	}

	/// <summary>
	/// Slot 1 holds the object and slot 3 the value to assign; slot 2 is not read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		// The Lua number is cast to UInt16, so a fractional part is dropped, e.g. 7.9 is stored as
		// 7.
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		// Converts slot 3 through GetNetObject<http_auth>, so the value must be a wrapped
		// http_auth object.
		o.auth = (http_auth)LuaScriptMgr.GetNetObject<http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_slot(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		// Cast to UInt32 keeps only the integer part of the Lua number.
		o.slot = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_heroid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null) 
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		equip_off_weanpon_c2s.Data o = (equip_off_weanpon_c2s.Data)obj;
		// Cast to UInt64 keeps only the integer part of the Lua number.
		o.heroid = (System.UInt64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Backs the "__tostring" metamethod; when slot 1 holds no wrapped object, a fixed label naming
	/// the registered class is returned instead of raising an error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
     		LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.equip_off_weanpon_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Requires exactly two arguments, the Data and an OctetsStream, and pushes whatever stream
	/// Data.Marshal returns so Lua can chain further writes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		equip_off_weanpon_c2s.Data obj = (equip_off_weanpon_c2s.Data)LuaScriptMgr.GetNetObject<equip_off_weanpon_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument rules as Marshal; Data.Unmarshal fills the object from the stream in slot 2
	/// and the returned stream is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		equip_off_weanpon_c2s.Data obj = (equip_off_weanpon_c2s.Data)LuaScriptMgr.GetNetObject<equip_off_weanpon_c2s.Data>(L, 1);
		OctetsStream arg0 = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Unlike Lua_ToString, this checks for exactly one argument and requires it to be a Data
	/// instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		equip_off_weanpon_c2s.Data obj = (equip_off_weanpon_c2s.Data)LuaScriptMgr.GetNetObject<equip_off_weanpon_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
