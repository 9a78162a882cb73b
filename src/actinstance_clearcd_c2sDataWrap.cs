/*
 * Exposes msg_class.actinstance_clearcd_c2s.Data to Lua scripts: the callbacks take their
 * arguments from the Lua stack and push their results back onto it. Register gives the regs method
 * table and the fields accessor table to LuaScriptMgr.RegisterLib under the Lua name
 * msg_class.actinstance_clearcd_c2s_Data, and it must run before any script can create or use one.
 * The field accessors share one lookup of the target in slot 1, with an error raised when it is
 * missing. Marshal and Unmarshal pass a Lua-held OctetsStream through to the payload's methods.
 */
using System;
using LuaInterface;

public class actinstance_clearcd_c2sDataWrap
{    
	/// <summary>
	/// Each name here becomes callable from Lua; "__tostring" is the metamethod Lua uses for
	/// tostring and string conversion.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", _Createactinstance_clearcd_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Lua indexing reads a field through the first delegate and assignment writes it through the
	/// second.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("actist_type", get_actist_type, set_actist_type),
	};

	/// <summary>
	/// The attribute keeps this static method callable from native code under Mono AOT; the
	/// returned int is the number of values pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createactinstance_clearcd_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// With no arguments a default payload is built; with one, that number is taken as msgid;
		// any other count is an error.
		if (count == 0)
		{
			msg_class.actinstance_clearcd_c2s.Data obj = new msg_class.actinstance_clearcd_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The cast from the Lua double truncates, so an argument of 7.5 yields msgid 7.
			ushort _msgid = (ushort)LuaScriptMgr.GetNumber(L, 1);
			msg_class.actinstance_clearcd_c2s.Data obj = new msg_class.actinstance_clearcd_c2s.Data(_msgid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: actinstance_clearcd_c2s.Data.New");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.actinstance_clearcd_c2s.Data));
        return 1;
    }

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.actinstance_clearcd_c2s_Data", typeof(msg_class.actinstance_clearcd_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 is the indexed object; when it does not resolve, a table gets an unknown-member
		// error and anything else gets an index-on-nil error.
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

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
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
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
		// auth holds an object reference, hence PushObject instead of the value-type Push used for
		// the numeric fields.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}    
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_actist_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actist_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actist_type on a nil value");
			}
		}

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.actist_type);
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
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
		// During assignment the stack holds object, key, value, so the value to store is read from
		// slot 3.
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
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
		// The value in slot 3 is converted to msg_class.http_auth by GetNetObject before it is
		// assigned.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}    

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_actist_type(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name actist_type");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index actist_type on a nil value");
			}
		}

		msg_class.actinstance_clearcd_c2s.Data obj = (msg_class.actinstance_clearcd_c2s.Data)o;
		obj.actist_type = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o != null)
		{
			LuaScriptMgr.Push(L, o.ToString());
		}
		else
		{
			// When no object resolves, a fixed label naming the Lua type is pushed instead of
			// raising an error.
			LuaScriptMgr.Push(L, "Table: msg_class.actinstance_clearcd_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Called as obj:Marshal(stream), so the payload is argument 1, the stream argument 2, and
		// the count must be exactly two.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actinstance_clearcd_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_clearcd_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The stream returned by the call, not the one passed in, is pushed to Lua.
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actinstance_clearcd_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_clearcd_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// As with Marshal, the method runs on the instance from slot 1 and the returned stream is
		// pushed back.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// This explicit method insists on one argument, while the __tostring metamethod tolerates
		// an unresolved object.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.actinstance_clearcd_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_clearcd_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
