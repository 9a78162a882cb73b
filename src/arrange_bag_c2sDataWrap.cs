/*
 * Exposes msg_class.arrange_bag_c2s.Data to Lua scripts under the name
 * msg_class.arrange_bag_c2s_Data, and Register must run on a state before scripts can use that
 * name. Scripts create instances with a no-argument New and read or assign msgid and auth through
 * getter and setter callbacks. Marshal and Unmarshal pass an OctetsStream to the object's methods
 * of the same name and return the resulting stream to Lua. Every callback takes its inputs from
 * the Lua stack L and returns how many values it pushed.
 */
using System;
using LuaInterface;

public class arrange_bag_c2sDataWrap
{
	/// <summary>
	/// __tostring is the metamethod Lua uses for string conversion, while ToString is called by
	/// name and requires exactly one argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createarrange_bag_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Only msgid and auth are listed, each paired with its getter and setter.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
	};

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int _Createarrange_bag_c2sData(IntPtr L)
	{
		// Only a call with no arguments builds an object. New(1) or any other non-empty call
		// reaches the error below.
		int argc = LuaDLL.lua_gettop(L);

		if (argc == 0)
		{
			msg_class.arrange_bag_c2s.Data obj = new msg_class.arrange_bag_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so the return 0 after it is not reached in normal flow.
		LuaDLL.luaL_error(L, "invalid arguments to method: arrange_bag_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.arrange_bag_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.arrange_bag_c2s_Data", typeof(msg_class.arrange_bag_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		// A null from slot 1 means the indexed value is not a C# object. The message then depends
		// on whether it is a Lua table or some other value such as nil.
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

		msg_class.arrange_bag_c2s.Data obj = (msg_class.arrange_bag_c2s.Data)o;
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

		msg_class.arrange_bag_c2s.Data obj = (msg_class.arrange_bag_c2s.Data)o;
		// auth is pushed as an object, whereas msgid is pushed as a number.
		LuaScriptMgr.PushObject(L, obj.auth);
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

		msg_class.arrange_bag_c2s.Data obj = (msg_class.arrange_bag_c2s.Data)o;
		// The new value comes from slot 3. The UInt16 cast truncates toward zero, so 40.9 becomes
		// 40.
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

		msg_class.arrange_bag_c2s.Data obj = (msg_class.arrange_bag_c2s.Data)o;
		// The assigned value must be a msg_class.http_auth object taken from slot 3.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// A non-object in slot 1 yields a fixed label rather than an error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.arrange_bag_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		// Two arguments are required: the message in slot 1 and the OctetsStream in slot 2. The
		// stream that Marshal returns becomes the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.arrange_bag_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arrange_bag_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Marshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// This takes the same two arguments as Marshal but calls Unmarshal on the message.
		msg_class.arrange_bag_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arrange_bag_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.arrange_bag_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.arrange_bag_c2s.Data>(L, 1);
		string s = obj.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}
}
