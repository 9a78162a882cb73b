/*
 * Exposes msg_class.use_number_client_c2s.Data to Lua. Register passes the Lua name, the type,
 * regs and fields to RegisterLib. Every callback reads from the Lua stack L, works on a Data
 * instance and returns the count of values it pushed. The accessors for msgid, auth, roleid,
 * number and state first resolve slot 1 to the object and raise a Lua error when that fails, and
 * the setters then convert slot 3 to the field's type. Marshal and Unmarshal pass a Data and an
 * OctetsStream from Lua into the object's own methods and hand back the stream those methods
 * return.
 */
using System;
using LuaInterface;

public class use_number_client_c2sDataWrap
{
	/// <summary>
	/// Lua-visible methods for RegisterLib, with New routed to the constructor wrapper and
	/// __tostring used by Lua's tostring.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createuse_number_client_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Five fields, each bound to a getter and setter pair below; these names also appear in the
	/// accessors' error strings.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("roleid", get_roleid, set_roleid),
		new LuaField("number", get_number, set_number),
		new LuaField("state", get_state, set_state),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createuse_number_client_c2sData(IntPtr L)
	{
		// Only 0 or 3 arguments are accepted; New(5), for example, has a count of 1 and reaches
		// the error branch.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			msg_class.use_number_client_c2s.Data obj = new msg_class.use_number_client_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// Arguments arrive as ulong, string and byte in that order; only the middle one is
			// read as a string, and the numeric casts drop fractions, e.g. 4.8 becomes 4 for the
			// byte.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			byte arg2 = (byte)LuaScriptMgr.GetNumber(L, 3);
			msg_class.use_number_client_c2s.Data obj = new msg_class.use_number_client_c2s.Data(arg0, arg1, arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: use_number_client_c2s.Data.New");
		}

		return 0;
	}

	/// <summary>
	/// Pushes the Type object for Data, not an instance, and reads no arguments.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.use_number_client_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name swaps the nested-type dot for an underscore, and System.Object is given as
		// the base type name.
		LuaScriptMgr.RegisterLib(L, "msg_class.use_number_client_c2s_Data", typeof(msg_class.use_number_client_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Resolve slot 1 to the wrapped Data. When it is missing, a Lua table yields the
		// unknown-member message, and any other type, such as nil, yields the nil-index message.
		// Each getter and setter here repeats this guard.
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

		// The cast is unchecked by type, so a wrapped object of another class throws
		// InvalidCastException here.
		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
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

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// auth is an http_auth object and is pushed with PushObject, unlike the value fields.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_number(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name number");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// number is a string field, so Push sends text, not a Lua number.
		LuaScriptMgr.Push(L, obj.number);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.state);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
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

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// New values come from slot 3, and slot 2 is never read; the ushort cast truncates, e.g.
		// 12.9 becomes 12.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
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

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// Slot 3 must resolve through GetNetObject to an http_auth object.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		obj.roleid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_number(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name number");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// number is stored as text straight from GetString, with no numeric cast.
		obj.number = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_state(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name state");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index state on a nil value");
			}
		}

		msg_class.use_number_client_c2s.Data obj = (msg_class.use_number_client_c2s.Data)o;
		// state is narrowed to a byte, so fractions are dropped, as in New.
		obj.state = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// This callback has no argument-count check; a non-object in slot 1 yields the fixed table
		// label instead of calling ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.use_number_client_c2s_Data");
		}
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Two arguments are required, the Data in slot 1 and the OctetsStream in slot 2, matching
		// a colon call such as obj:Marshal(os); the stream Marshal returns is pushed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.use_number_client_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_number_client_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Mirrors Marshal and pushes the stream that Data.Unmarshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.use_number_client_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_number_client_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument is allowed, and it must convert to Data through GetNetObject.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.use_number_client_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_number_client_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
