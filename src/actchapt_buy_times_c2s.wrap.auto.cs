/*
 * Gives Lua scripts access to a network message data class: construction, reads and writes of four
 * fields, and serialization through an OctetsStream. Register ties the regs and fields tables to
 * one Lua library name, and that call has to happen on a Lua state before scripts refer to the
 * name. Each field callback resolves the object in stack slot 1 and raises a Lua error when
 * nothing backs it. Getters return one value, setters take theirs from slot 3, and Marshal and
 * Unmarshal hand the resulting stream back to the script.
 */
using LuaInterface;

public class actchapt_buy_times_c2sDataWrap
{
	/// <summary>
	/// Binds Lua method names to the static callbacks of this class; New constructs an instance and
	/// __tostring serves Lua string conversion.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createactchapt_buy_times_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Routes Lua reads and writes of each named field to its getter or setter pair.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("actid", get_actid, set_actid),
		new LuaField("instanceid", get_instanceid, set_instanceid),
	};

	/// <summary>
	/// Selects between the parameterless and the two-argument constructor of the data class based
	/// on the Lua argument count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createactchapt_buy_times_c2sData(System.IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.actchapt_buy_times_c2s.Data obj = new msg_class.actchapt_buy_times_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Both arguments arrive as Lua doubles and are truncated by the cast, so 12.9 becomes
			// 12; out-of-range numbers are not rejected before narrowing.
			System.UInt16 arg0 = (System.UInt16)LuaScriptMgr.GetNumber(L, 1);
			System.UInt32 arg1 = (System.UInt32)LuaScriptMgr.GetNumber(L, 2);
			msg_class.actchapt_buy_times_c2s.Data obj = new msg_class.actchapt_buy_times_c2s.Data(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Reached for one argument or three or more; the script receives a Lua error naming
			// New.
			LuaDLL.luaL_error(L, "invalid arguments to method: actchapt_buy_times_c2s.Data.New");
			return 0;
		}
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Returns the CLR Type of the data class rather than an instance.
		LuaScriptMgr.Push(L, typeof(msg_class.actchapt_buy_times_c2s.Data));
		return 1;
	}
	
	public static void Register(System.IntPtr L)
	{
		// Registers the library with System.Object given as its base type.
		LuaScriptMgr.RegisterLib(L, "msg_class.actchapt_buy_times_c2s_Data", typeof(msg_class.actchapt_buy_times_c2s.Data), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(System.IntPtr L)
	{
		// A null result means the value in slot 1 is not a wrapped CLR object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			// A Lua table gets an unknown-member error, any other value gets the nil-index error.
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		// The auth object is pushed as a reference with PushObject; the numeric fields go through
		// Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_actid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.actid);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_instanceid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instanceid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instanceid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.instanceid);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		// The new value sits in slot 3, since slot 1 is the object and slot 2 the field name, as
		// in a Lua __newindex call.
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		// The assigned value must be an http_auth object, read with GetNetObject.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		
		return 0;
		}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_actid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		obj.actid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_instanceid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name instanceid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index instanceid on a nil value");
			}
		}

		msg_class.actchapt_buy_times_c2s.Data obj = (msg_class.actchapt_buy_times_c2s.Data)o;
		// Stored as UInt32 after truncation, so 7.5 is stored as 7.
		obj.instanceid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
    
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// No argument-count check here, and a missing object falls back to a fixed string.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
		    // Fixed text for when slot 1 has no backing object, such as the class table itself.
		    LuaScriptMgr.Push(L, "Table: msg_class.actchapt_buy_times_c2s_Data");
        }

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		// Requires exactly two arguments: the data object first, then the stream.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actchapt_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actchapt_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Serializes this object into the stream and returns the stream object the data class
		// hands back.
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actchapt_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actchapt_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Reads the fields of this object from the stream and pushes the returned stream to Lua.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Takes exactly one argument and pushes the string form the data class builds.
		msg_class.actchapt_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actchapt_buy_times_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L,o);
		return 1;
	}
}
