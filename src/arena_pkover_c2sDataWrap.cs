/*
 * Exposes msg_class.arena_pkover_c2s.Data to Lua scripts. Register passes the method table and
 * field table to LuaScriptMgr.RegisterLib under the Lua name msg_class.arena_pkover_c2s_Data, and
 * scripts can use that name only after Register has run on the state. Lua code builds instances
 * through New and reads or writes msgid, auth and result through paired getter and setter
 * callbacks. Marshal and Unmarshal hand an OctetsStream to the object's own method of that name
 * and push back the stream it returns. Each callback reads its arguments from the Lua stack L and
 * returns the number of results it pushed.
 */
using System;
using LuaInterface;

public class arena_pkover_c2sDataWrap
{
	/// <summary>
	/// New maps to the constructor callback, and __tostring is the metamethod Lua invokes when it
	/// converts the object to a string. ToString is the form scripts call by name, and it insists
	/// on exactly one argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createarena_pkover_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry pairs a field name with the getter and setter callbacks that read or assign that
	/// member of the wrapped object.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("result", get_result, set_result),
	};

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int _Createarena_pkover_c2sData(IntPtr L)
	{
		// The count of values on the stack picks the overload: none selects the default
		// constructor, one selects the constructor taking result, and any other count raises an
		// error.
		int argc = LuaDLL.lua_gettop(L);

		if (argc == 0)
		{
			msg_class.arena_pkover_c2s.Data obj = new msg_class.arena_pkover_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (argc == 1)
		{
			// The number is cast to byte, which truncates toward zero, so New(2.9) builds an
			// object whose result is 2.
			byte result = (byte)LuaScriptMgr.GetNumber(L, 1);
			msg_class.arena_pkover_c2s.Data obj = new msg_class.arena_pkover_c2s.Data(result);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so the return 0 that follows is not reached in normal
		// flow.
		LuaDLL.luaL_error(L, "invalid arguments to method: arena_pkover_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arena_pkover_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arena_pkover_c2s_Data", typeof(msg_class.arena_pkover_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		// Slot 1 holds the object being indexed, and a null here means it is not a C# object. The
		// error message separates a plain Lua table from nil or any other value.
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

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_auth(IntPtr L)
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

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		// auth is an object rather than a number, so it goes through PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_result(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name result");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index result on a nil value");
			}
		}

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.result);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int set_msgid(IntPtr L)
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

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		// Slot 3 holds the assigned value. The cast to UInt16 truncates toward zero, so assigning
		// 513.6 stores 513.
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int set_auth(IntPtr L)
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

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		// The assigned value in slot 3 must be fetched as a msg_class.http_auth object, not as a
		// number.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int set_result(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name result");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index result on a nil value");
			}
		}

		msg_class.arena_pkover_c2s.Data obj = (msg_class.arena_pkover_c2s.Data)o;
		// The cast to byte truncates toward zero, so assigning 7.8 stores 7.
		obj.result = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// When slot 1 is not a C# object, the callback pushes a fixed label naming the Lua class
		// instead of calling ToString.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arena_pkover_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required: the message in slot 1 and the OctetsStream in slot
		// 2. The stream returned by Marshal is pushed back as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_pkover_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_pkover_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Marshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		// This mirrors Marshal, passing the stream to the object's Unmarshal and pushing the
		// stream that Unmarshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arena_pkover_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_pkover_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		// Exactly one argument, the message itself, is accepted here, unlike the __tostring path,
		// which tolerates a non-object in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arena_pkover_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arena_pkover_c2s.Data>(L, 1);
		string s = obj.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}
}
