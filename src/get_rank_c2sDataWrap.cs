/*
 * Exposes msg_class.get_rank_c2s.Data to Lua scripts through LuaInterface callbacks. Register
 * hands the method table and the field table to LuaScriptMgr.RegisterLib under the Lua name
 * msg_class.get_rank_c2s_Data, and Lua calls then reach the static callbacks below. Each callback
 * reads its arguments off the Lua stack at L and returns how many results it pushed. Field getters
 * and setters share one guard that turns a missing object into a Lua error, and numeric fields
 * cross as Lua numbers cast down to the field's integer width.
 */
using System;
using LuaInterface;

public class get_rank_c2sDataWrap
{
	/// <summary>
	/// Names Lua sees for the type's functions: New maps to the constructor callback and __tostring
	/// to Lua_ToString, which tolerates a missing object while ToString does not.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createget_rank_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter callback, so adding a field to
	/// the message type means adding a line here plus both callbacks.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("ranktype", get_ranktype, set_ranktype),
		new LuaField("ranknum", get_ranknum, set_ranknum),
		new LuaField("instanceid", get_instanceid, set_instanceid),
		new LuaField("charptype", get_charptype, set_charptype),
	};
	
	/// <summary>
	/// Picks a constructor by the number of values on the Lua stack. None gives the default Data,
	/// exactly four are read as byte, UInt16, UInt32 and UInt32 in that order, and any other count,
	/// e.g. New(1, 2, 3), raises a Lua error. The casts truncate, so 2.9 passed first becomes 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createget_rank_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{	
			msg_class.get_rank_c2s.Data obj = new msg_class.get_rank_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);			
			return 1;
		}
		else if (count == 4)
		{
			byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
			UInt16 arg1 = (UInt16)LuaScriptMgr.GetNumber(L, 2);
			UInt32 arg2 = (UInt32)LuaScriptMgr.GetNumber(L, 3);
			UInt32 arg3 = (UInt32)LuaScriptMgr.GetNumber(L, 4);
			msg_class.get_rank_c2s.Data obj = new msg_class.get_rank_c2s.Data(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);			
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: get_rank_c2s.Data.New");
		}		

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type object itself, not an instance.
		LuaScriptMgr.Push(L, typeof(msg_class.get_rank_c2s.Data));
		return 1;
	}
	
	/// <summary>
	/// Must run against a state before Lua code can use the name msg_class.get_rank_c2s_Data;
	/// "System.Object" is passed as the base type name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.get_rank_c2s_Data", typeof(msg_class.get_rank_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// Slot 1 holds the object being indexed. If it doesn't resolve to a .NET object, a plain Lua
	/// table yields an unknown-member error and any other value a nil-index error. Every getter and
	/// setter in this class repeats this guard with its own field name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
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
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, self.msgid);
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
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		// auth goes through PushObject because it holds an http_auth rather than a number; the
		// other getters push numbers with Push.
		LuaScriptMgr.PushObject(L, self.auth);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ranktype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranktype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranktype on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, self.ranktype);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ranknum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranknum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranknum on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, self.ranknum);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_instanceid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instanceid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instanceid on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, self.instanceid);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_charptype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charptype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charptype on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		LuaScriptMgr.Push(L, self.charptype);
		return 1;
	}
	
	/// <summary>
	/// Setters read the new value from stack slot 3 and never look at slot 2. The cast to UInt16
	/// truncates the Lua number, so assigning 7.8 stores 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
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
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		self.msgid = (UInt16)LuaScriptMgr.GetNumber(L, 3);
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
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		// Unlike the numeric setters, auth takes a .NET object from slot 3 through GetNetObject
		// instead of a number.
		self.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ranktype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranktype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranktype on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		self.ranktype = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ranknum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ranknum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ranknum on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		self.ranknum = (UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_instanceid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instanceid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instanceid on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		// instanceid and charptype are both UInt32. A Lua number below zero or above the UInt32
		// range has no defined result under this unchecked cast.
		self.instanceid = (UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_charptype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name charptype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index charptype on a nil value");
			}			
		}
		
		msg_class.get_rank_c2s.Data self = (msg_class.get_rank_c2s.Data)o;
		self.charptype = (UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}	
	
	/// <summary>
	/// Backs Lua's __tostring. When slot 1 isn't a .NET object it returns a fixed label instead of
	/// raising an error, unlike the ToString entry.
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
			LuaScriptMgr.Push(L, "Table: msg_class.get_rank_c2s_Data");
		}

		return 1;
	}
	
	/// <summary>
	/// Requires exactly two arguments, the Data and an OctetsStream, and returns to Lua whatever
	/// stream Data.Marshal returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_rank_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_rank_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Marshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Mirrors Marshal with the same argument checks, calling Data.Unmarshal on the given stream
	/// and pushing the stream it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_rank_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_rank_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Unmarshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Lua-callable form that takes the object explicitly; exactly one argument is required.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_rank_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_rank_c2s.Data>(L, 1);
		string o = arg0.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}	
}
