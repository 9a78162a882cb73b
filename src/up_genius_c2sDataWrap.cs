/*
 * Binds msg_class.up_genius_c2s.Data into Lua as msg_class.up_genius_c2s_Data, whose only payload
 * field beyond msgid and auth is heroid. Register passes the regs methods and the fields accessors
 * to LuaScriptMgr.RegisterLib. After that, scripts call New to build the message, use the field
 * accessors to read and write it, and call Marshal or Unmarshal with an OctetsStream. Each
 * callback works on the Lua stack of L and returns how many values it pushed.
 */
using System;

using LuaInterface;

public class up_genius_c2sDataWrap
{
	public up_genius_c2sDataWrap()
	{
	}

	/// <summary>
	/// Lua-visible methods; "New" is the constructor entry point and "__tostring" backs Lua's
	/// tostring on an instance.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createup_genius_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};


	/// <summary>
	/// Three fields are exposed, each read and written through the paired get_/set_ callbacks
	/// below.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("heroid", get_heroid, set_heroid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createup_genius_c2sData(IntPtr L)
	{
		// The argument count alone selects the constructor.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.up_genius_c2s.Data obj = new msg_class.up_genius_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// A single argument is taken as heroid; the cast to ulong narrows the Lua number, so a
			// negative or fractional value does not keep its value.
			ulong heroid = (ulong)LuaScriptMgr.GetNumber(L, 1);
			msg_class.up_genius_c2s.Data obj = new msg_class.up_genius_c2s.Data(heroid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Two or more arguments are rejected with a Lua error, and no object is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: up_genius_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Returns the C# Type object for this message class.
		LuaScriptMgr.Push(L, typeof(msg_class.up_genius_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registers under the flattened name with System.Object as the base.
		LuaScriptMgr.RegisterLib(L, "msg_class.up_genius_c2s_Data", typeof(msg_class.up_genius_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// The instance being indexed sits at stack index 1; null means the value there is not a
		// wrapped C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// Tables report an unknown member and other values report a nil index; luaL_error
			// raises a Lua error, so the cast after this block only runs for a real object.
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
		// auth is pushed as an object reference rather than as a number.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.heroid);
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
		// The assigned value is at stack index 3, after the object and the key; it is cast to
		// ushort, and the setter pushes nothing.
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
		// auth must be given as a wrapped msg_class.http_auth.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)o;
		// heroid gets the same ulong narrowing as the one-argument constructor.
		obj.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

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
			// Fallback label when index 1 does not hold a wrapped object, for example the class
			// table.
			LuaScriptMgr.Push(L, "Table: msg_class.up_genius_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Marshal needs exactly two arguments, the message and the OctetsStream to write into.
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.up_genius_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);

		OctetsStream ret = obj.Marshal(os);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.up_genius_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);

		// The object's fields are filled from the stream, and the stream Unmarshal returns is
		// handed back to Lua.
		OctetsStream ret = obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Exactly one argument, the message, is accepted.
		LuaScriptMgr.CheckArgsCount(L, 1);

		msg_class.up_genius_c2s.Data obj = (msg_class.up_genius_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.up_genius_c2s.Data>(L, 1);

		string ret = obj.ToString();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
}
