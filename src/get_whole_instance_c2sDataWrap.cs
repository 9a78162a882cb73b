/*
 * Exposes msg_class.get_whole_instance_c2s.Data to Lua. Register passes the method table regs and
 * the property table fields to LuaScriptMgr.RegisterLib under the Lua name
 * msg_class.get_whole_instance_c2s_Data. After that, Lua calls land in these static callbacks.
 * Each callback reads its arguments from Lua stack slots, works on a Data object and pushes its
 * results back, returning the number of values it pushed. Marshal and Unmarshal only pass an
 * OctetsStream through to Data's own methods, so the stream work itself is done inside Data.
 */
using System;
using LuaInterface;
public class get_whole_instance_c2sDataWrap
{
	/// <summary>
	/// Method table: each entry pairs the name Lua code uses with its callback. "New" maps to the
	/// constructor callback, and "__tostring" uses the standard Lua metamethod name for
	/// Lua_ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createget_whole_instance_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Property table: each field name gets one getter and one setter. Every getter and setter
	/// checks slot 1 in the same way before it touches its own field.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("chapterid", get_chapterid, set_chapterid),
		new LuaField("chaptertype", get_chaptertype, set_chaptertype),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createget_whole_instance_c2sData(IntPtr L)
	{
		// Chooses a constructor by argument count. With 0 arguments it builds a default Data. With
		// 2 it reads a UInt16 from slot 1 and a Byte from slot 2. Any other count, such as 1 or 3,
		// raises a Lua error naming get_whole_instance_c2s.Data.New.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.get_whole_instance_c2s.Data obj = new msg_class.get_whole_instance_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Both casts drop any fraction, so a Lua value of 12.8 is passed as 12.
			System.UInt16 arg0 = (System.UInt16)LuaScriptMgr.GetNumber(L, 1);
			System.Byte arg1 = (System.Byte)LuaScriptMgr.GetNumber(L, 2);
			msg_class.get_whole_instance_c2s.Data obj = new msg_class.get_whole_instance_c2s.Data(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: get_whole_instance_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of Data itself, so Lua code can get the type without making an
		// instance.
		LuaScriptMgr.Push(L, typeof(msg_class.get_whole_instance_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name joins the nested class to its outer class with an underscore, and
		// "System.Object" is given as the base. New and the fields can be reached from Lua under
		// this name only after this call.
		LuaScriptMgr.RegisterLib(L, "msg_class.get_whole_instance_c2s_Data", typeof(msg_class.get_whole_instance_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the object being indexed, and null means no Data stands behind it. If that
		// slot is a plain table, the error is the unknown-member message; for any other value it
		// is the nil-index message.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		// The cast treats any non-null object in slot 1 as a Data, so a different wrapped type
		// would throw InvalidCastException here.
		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		// auth is pushed with PushObject, not Push, because it is an object (set_auth reads it as
		// msg_class.http_auth) rather than a number.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chapterid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chapterid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chapterid on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.chapterid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chaptertype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaptertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaptertype on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.chaptertype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		// Setters read the new value from slot 3, because slot 1 is the object being changed. They
		// push nothing and return 0.
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		// GetNetObject turns slot 3 into a msg_class.http_auth reference, and that reference is
		// stored on the Data.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chapterid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chapterid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chapterid on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		o.chapterid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chaptertype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaptertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaptertype on a nil value");
			}
		}

		msg_class.get_whole_instance_c2s.Data o = (msg_class.get_whole_instance_c2s.Data)obj;
		// The Byte cast also drops fractions, so 2.5 is stored as 2.
		o.chaptertype = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// Uses the Data's own ToString. The fixed text below is pushed only when slot 1 has no
			// wrapped object behind it.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.get_whole_instance_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// CheckArgsCount requires exactly two arguments: the Data in slot 1 and the OctetsStream
		// in slot 2. Whatever stream Data.Marshal returns is pushed back to Lua.
		msg_class.get_whole_instance_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.get_whole_instance_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_whole_instance_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.get_whole_instance_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Same shape as Marshal, but it calls Data.Unmarshal on the stream given in slot 2 and
		// pushes the stream that call returns.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Unlike Lua_ToString, this path requires exactly one argument and has no fallback text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_whole_instance_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.get_whole_instance_c2s.Data>(L, 1);
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
