/*
 * Exposes msg_class.use_item_c2s.Data to Lua scripts through the LuaInterface binding. Register
 * hands RegisterLib the Lua name, the CLR type, the method table regs and the property table
 * fields. Each callback reads its arguments from the Lua stack L, converts them to C# types, works
 * on a Data object and returns the number of values it pushed back. All property accessors share
 * one guard that turns a missing object into a Lua error. Setters take the new value from stack
 * slot 3, while Marshal and Unmarshal pass a Data and an OctetsStream into the object's own
 * methods.
 */
using System;
using LuaInterface;

public class use_item_c2sDataWrap
{
	/// <summary>
	/// Method table given to RegisterLib: each Lua-visible name maps to a callback below, New maps
	/// to the constructor wrapper, and __tostring is the metamethod that Lua's tostring uses.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createuse_item_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Property table pairing each Lua field name with its getter and setter; the accessors repeat
	/// these names in their error strings, so renaming a field means editing both places.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("slot", get_slot, set_slot),
		new LuaField("num", get_num, set_num),
		new LuaField("heroid", get_heroid, set_heroid),
		new LuaField("sign", get_sign, set_sign),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createuse_item_c2sData(IntPtr L)
	{
		// Dispatch goes by argument count alone: 0 builds a default Data, 4 builds one from
		// numbers, and any other count, e.g. New(1, 2), raises the Lua error below.
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			msg_class.use_item_c2s.Data obj = new msg_class.use_item_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			// Slots 1 to 4 are read as Lua numbers and cast in order to int, int, ulong and int;
			// each cast drops the fraction, so 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			ulong arg2 = (ulong)LuaScriptMgr.GetNumber(L, 3);
			int arg3 = (int)LuaScriptMgr.GetNumber(L, 4);
			msg_class.use_item_c2s.Data obj = new msg_class.use_item_c2s.Data(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: use_item_c2s.Data.New");
		}

		return 0;
	}

	/// <summary>
	/// Takes no arguments and pushes the Type of Data itself rather than an instance.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.use_item_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name replaces the nested-type dot of use_item_c2s.Data with an underscore, and
		// System.Object is given as the base type name.
		LuaScriptMgr.RegisterLib(L, "msg_class.use_item_c2s_Data", typeof(msg_class.use_item_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the indexed value; when GetLuaObject finds no wrapped C# object there, the
		// Lua type picks the message: a plain table gets the unknown-member error, anything else,
		// such as nil, gets the nil-index error. Every accessor in this class opens with this same
		// guard.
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

		// Past the guard, o is cast directly, so a wrapped object of some other type fails here
		// with an InvalidCastException.
		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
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

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		// auth holds a msg_class.http_auth object, so it goes through PushObject, whereas the
		// numeric fields use Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_slot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.slot);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index num on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.num);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		// heroid is the one ulong field of this class.
		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sign(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sign");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sign on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.sign);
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

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		// Setters read the new value from stack slot 3, leave slot 2 unread and push nothing; the
		// ushort cast drops any fraction, e.g. 7.5 becomes 7.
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

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		// Slot 3 is fetched as an http_auth object through GetNetObject instead of a numeric read.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_slot(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name slot");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index slot on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		obj.slot = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_num(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name num");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index num on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		obj.num = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		// As in New, the Lua number is cast to ulong before it is stored.
		obj.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sign(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name sign");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index sign on a nil value");
			}
		}

		msg_class.use_item_c2s.Data obj = (msg_class.use_item_c2s.Data)o;
		obj.sign = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// Unlike ToString below, this skips the argument-count check; when slot 1 is not a wrapped
		// object, such as the class table itself, a fixed label is pushed instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.use_item_c2s_Data");
		}
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required, which a colon call obj:Marshal(os) supplies: the
		// Data in slot 1 and the OctetsStream in slot 2. Whatever stream Data.Marshal returns is
		// the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.use_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_item_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Same shape as Marshal, but the stream returned by Data.Unmarshal is the one pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.use_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_item_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument and a Data object in slot 1, stricter than the __tostring
		// callback above.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.use_item_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.use_item_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
