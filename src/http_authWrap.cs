/*
 * Makes msg_class.http_auth usable from Lua under the name "msg_class.http_auth", with read-write
 * fields roleid, md5 and times. Register passes regs and fields to LuaScriptMgr.RegisterLib. Each
 * callback reads its inputs from the Lua stack and returns how many values it pushed. The field
 * accessors find their object through GetSelf. Marshal, Unmarshal and ToString hand the object to
 * the matching http_auth method.
 */
using System;
using LuaInterface;

public class http_authWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createhttp_auth)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("roleid", new LuaCSFunction(get_roleid), new LuaCSFunction(set_roleid)),
		new LuaField("md5", new LuaCSFunction(get_md5), new LuaCSFunction(set_md5)),
		new LuaField("times", new LuaCSFunction(get_times), new LuaCSFunction(set_times)),
	};

	public http_authWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.http_auth", typeof(msg_class.http_auth), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createhttp_auth(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.http_auth obj = new msg_class.http_auth();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 3)
		{
			ulong roleid = (ulong)LuaScriptMgr.GetNumber(L, 1);
			string md5 = LuaScriptMgr.GetString(L, 2);
			// The Lua number is cast to uint for times and to ulong for roleid above; fractional
			// parts are truncated on these casts.
			uint times = (uint)LuaScriptMgr.GetNumber(L, 3);
			msg_class.http_auth obj = new msg_class.http_auth(roleid, md5, times);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: http_auth.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.http_auth));
		return 1;
	}

	private static msg_class.http_auth GetSelf(IntPtr L, string memberName)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);

		if (target == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			// A table in slot 1 with no C# object behind it gets the unknown-member message, and
			// any other value gets the nil-index message.
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}

		return (msg_class.http_auth)target;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_roleid(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "roleid");
		LuaScriptMgr.Push(L, obj.roleid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_md5(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "md5");
		LuaScriptMgr.Push(L, obj.md5);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_times(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "times");
		LuaScriptMgr.Push(L, obj.times);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_roleid(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "roleid");
		obj.roleid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_md5(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "md5");
		// md5 is replaced by the string from slot 3, the value position every setter here reads;
		// slot 1 holds the object.
		obj.md5 = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_times(IntPtr L)
	{
		msg_class.http_auth obj = GetSelf(L, "times");
		obj.times = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			// This fixed text is used when slot 1 has no C# object, so obj.ToString is never
			// called on null.
			LuaScriptMgr.Push(L, "Table: msg_class.http_auth");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.http_auth obj = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// http_auth.Marshal writes roleid, md5 and times in that order, then returns the same
		// stream to Lua.
		OctetsStream result = obj.Marshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.http_auth obj = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result = obj.Unmarshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		// http_auth.ToString builds "(roleid,md5,times)", e.g. "(7,ab,3)" for roleid 7, md5 "ab"
		// and times 3.
		msg_class.http_auth obj = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 1);
		string text = obj.ToString();
		LuaScriptMgr.Push(L, text);
		return 1;
	}
}
