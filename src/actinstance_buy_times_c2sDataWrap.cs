/*
 * Makes the payload type msg_class.actinstance_buy_times_c2s.Data usable from Lua through static
 * callbacks that read arguments from the Lua stack and push results back. Register gives the regs
 * and fields tables to LuaScriptMgr.RegisterLib under the Lua name
 * msg_class.actinstance_buy_times_c2s_Data, so it has to run before scripts can call New or touch
 * a field. Every getter and setter first resolves the target object from stack slot 1 and raises a
 * Lua error when that fails. Marshal and Unmarshal hand an OctetsStream from Lua to the payload's
 * own methods and return the stream they give back.
 */
using System;
using LuaInterface;

public class actinstance_buy_times_c2sDataWrap
{    
	/// <summary>
	/// Method table for RegisterLib: each entry binds a Lua-visible name to a callback here, and
	/// "__tostring" is the metamethod Lua calls when converting the object to text.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", _Createactinstance_buy_times_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter, which Lua reaches through
	/// indexing and assignment on the object.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("actist_type", get_actist_type, set_actist_type),
	};

	/// <summary>
	/// The attribute lets Mono's ahead-of-time builds call this static method from native Lua; each
	/// callback returns how many values it pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createactinstance_buy_times_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// The argument count picks the constructor: none gives a default payload, one number
		// becomes msgid, any other count raises an error.
		if (count == 0)
		{
			msg_class.actinstance_buy_times_c2s.Data obj = new msg_class.actinstance_buy_times_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The Lua number arrives as a double and the cast truncates toward zero, so 12.9 gives
			// msgid 12.
			ushort _msgid = (ushort)LuaScriptMgr.GetNumber(L, 1);
			msg_class.actinstance_buy_times_c2s.Data obj = new msg_class.actinstance_buy_times_c2s.Data(_msgid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: actinstance_buy_times_c2s.Data.New");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.actinstance_buy_times_c2s.Data));
        return 1;
    }

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.actinstance_buy_times_c2s_Data", typeof(msg_class.actinstance_buy_times_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// A null result means slot 1 is not a wrapped object; the two messages tell a plain table
		// apart from nil or another value.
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
		// auth is an object, so it is pushed with PushObject rather than the value overload used
		// for msgid.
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
		// For an assignment Lua passes object, key and value, so the new value is in slot 3, not
		// slot 2.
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
		// GetNetObject converts the value in slot 3 to msg_class.http_auth before it is stored.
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

		msg_class.actinstance_buy_times_c2s.Data obj = (msg_class.actinstance_buy_times_c2s.Data)o;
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
			// If slot 1 does not resolve to an object, a fixed label is returned so tostring does
			// not fail.
			LuaScriptMgr.Push(L, "Table: msg_class.actinstance_buy_times_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// With obj:Marshal(stream) Lua passes the payload as argument 1 and the stream as argument
		// 2, so exactly two are required.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actinstance_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The stream returned by the payload's Marshal is what goes back to Lua, not the argument.
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.actinstance_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_buy_times_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike __tostring, this method checks for exactly one argument and converts it with
		// GetNetObject.
		msg_class.actinstance_buy_times_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.actinstance_buy_times_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
