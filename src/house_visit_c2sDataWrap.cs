/*
 * Makes msg_class.house_visit_c2s.Data usable from Lua under the name
 * "msg_class.house_visit_c2s_Data". It exposes three read-write fields: msgid, auth and ownerid.
 * Register hands the regs and fields tables to LuaScriptMgr.RegisterLib. Each callback takes its
 * inputs from the Lua stack and returns the count of values it pushed. Every field accessor
 * resolves its target through GetSelf, and Marshal and Unmarshal pass a Data object and an
 * OctetsStream through to the C# serialization methods.
 */
using System;
using LuaInterface;

public class house_visit_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createhouse_visit_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("ownerid", new LuaCSFunction(get_ownerid), new LuaCSFunction(set_ownerid)),
	};

	public house_visit_c2sDataWrap()
	{
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.house_visit_c2s_Data", typeof(msg_class.house_visit_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createhouse_visit_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// New accepts either zero arguments or one; a single argument becomes ownerid through the
		// one-parameter constructor, and any other count raises the Lua error below.
		if (count == 0)
		{
			msg_class.house_visit_c2s.Data obj = new msg_class.house_visit_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// Lua numbers are doubles, which hold integers exactly only up to 2^53, so larger
			// owner ids arrive already rounded; fractions truncate on the cast, e.g. 12.9 gives
			// 12.
			ulong ownerid = (ulong)LuaScriptMgr.GetNumber(L, 1);
			msg_class.house_visit_c2s.Data obj = new msg_class.house_visit_c2s.Data(ownerid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: house_visit_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.house_visit_c2s.Data));
		return 1;
	}

	private static msg_class.house_visit_c2s.Data GetSelf(IntPtr L, string memberName)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);

		// A missing object raises a Lua error whose text depends on slot 1: a table gives "unknown
		// member name", anything else gives the nil-index message.
		if (target == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}

		return (msg_class.house_visit_c2s.Data)target;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "msgid");
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_auth(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "auth");
		// auth is a reference object, so it goes through PushObject, while the numeric msgid and
		// ownerid use Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ownerid(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "ownerid");
		LuaScriptMgr.Push(L, obj.ownerid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_msgid(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "msgid");
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_auth(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "auth");
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ownerid(IntPtr L)
	{
		msg_class.house_visit_c2s.Data obj = GetSelf(L, "ownerid");
		// As in every setter here, the value comes from slot 3 and the object from slot 1; ownerid
		// 0 is the documented request for the caller's own house.
		obj.ownerid = (ulong)LuaScriptMgr.GetNumber(L, 3);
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
			// With no C# object behind slot 1, this fixed text is pushed instead of calling
			// ToString.
			LuaScriptMgr.Push(L, "Table: msg_class.house_visit_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.house_visit_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.house_visit_c2s.Data>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Data.Marshal writes msgid, auth and ownerid in that order and returns the same stream,
		// which goes back to Lua.
		OctetsStream result = obj.Marshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.house_visit_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.house_visit_c2s.Data>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Data.Unmarshal fills obj from the stream in the same field order Marshal writes them,
		// then the stream is returned to Lua.
		OctetsStream result = obj.Unmarshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.house_visit_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.house_visit_c2s.Data>(L, 1);
		string text = obj.ToString();
		LuaScriptMgr.Push(L, text);
		return 1;
	}
}
