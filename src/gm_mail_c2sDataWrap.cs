/*
 * Binds msg_class.gm_mail_c2s.Data to Lua under the name msg_class.gm_mail_c2s_Data. Register
 * hands regs and fields to LuaScriptMgr.RegisterLib, and afterwards Lua calls reach these static
 * callbacks. Each callback moves values between Lua stack slots and the Data object, then returns
 * how many results it pushed. The getter and setter pairs for msgid, auth, roleid, title and
 * content share one guard that raises a Lua error when slot 1 holds no object. Marshal and
 * Unmarshal pass an OctetsStream to Data's own methods and return the stream those methods give
 * back.
 */
using System;
using LuaInterface;
public class gm_mail_c2sDataWrap
{
	/// <summary>
	/// Lua-visible methods. "New" is the constructor callback, and "__tostring" uses the standard
	/// Lua metamethod name for Lua_ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Creategm_mail_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Five properties, each with its own getter and setter. The string fields title and content go
	/// through GetString and Push; the number fields go through GetNumber with a cast.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("roleid", get_roleid, set_roleid),
		new LuaField("title", get_title, set_title),
		new LuaField("content", get_content, set_content),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Creategm_mail_c2sData(IntPtr L)
	{
		// Chooses a constructor by argument count. With 0 arguments it builds an empty Data. With
		// 3 it reads an Int64 from slot 1 and strings from slots 2 and 3, in that order. Any other
		// count, for example 2, raises the gm_mail_c2s.Data.New error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.gm_mail_c2s.Data obj = new msg_class.gm_mail_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			// The long cast drops any fraction, so 1001.6 becomes 1001.
			System.Int64 arg0 = (long)LuaScriptMgr.GetNumber(L, 1);
			System.String arg1 = LuaScriptMgr.GetString(L, 2);
			System.String arg2 = LuaScriptMgr.GetString(L, 3);
			msg_class.gm_mail_c2s.Data obj = new msg_class.gm_mail_c2s.Data(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: gm_mail_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.gm_mail_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The nested class is registered with an underscore in its Lua name, and "System.Object"
		// is given as its base. Lua code can reach New and the fields only after this runs.
		LuaScriptMgr.RegisterLib(L, "msg_class.gm_mail_c2s_Data", typeof(msg_class.gm_mail_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Slot 1 is the object being indexed. When no object stands behind it, a table there gives
		// the unknown-member error and any other value gives the nil-index error.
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

		// Any non-null object in slot 1 is cast straight to Data, so a wrapped object of another
		// type throws InvalidCastException.
		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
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

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// auth holds an object, not a number, so it goes through PushObject.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.roleid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_title(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name title");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index title on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// title and content are strings, so the plain Push overload is used, as for the number
		// fields.
		LuaScriptMgr.Push(L, o.title);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_content(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index content on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.content);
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

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// Setters take the new value from slot 3 because slot 1 is the object being changed. Each
		// returns 0 because it pushes nothing.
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

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// Slot 3 is read as a msg_class.http_auth through GetNetObject, and that reference is
		// stored on the Data.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// A fractional value is cut toward zero, so 42.9 stores 42.
		o.roleid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_title(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name title");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index title on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		// GetString reads slot 3 for title; set_content below does the same for content.
		o.title = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_content(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name content");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index content on a nil value");
			}
		}

		msg_class.gm_mail_c2s.Data o = (msg_class.gm_mail_c2s.Data)obj;
		o.content = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			// Prefers the Data's own ToString. The fixed label below is used only when slot 1 has
			// no wrapped object.
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.gm_mail_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required: the Data first, then the OctetsStream. The stream
		// returned by Data.Marshal is what Lua receives.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.gm_mail_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.gm_mail_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.gm_mail_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.gm_mail_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Mirrors Marshal, calling Data.Unmarshal on the stream in slot 2 and pushing its result.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument, and unlike Lua_ToString it has no fallback text.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.gm_mail_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.gm_mail_c2s.Data>(L, 1);
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
