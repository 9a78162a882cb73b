/*
 * Exposes server_version_c2s.Data to Lua scripts. Register hands a method table and a field table
 * to LuaScriptMgr. After that, Lua can build the message with New, read or assign msgid and auth,
 * and call Marshal, Unmarshal and ToString on it. Each callback reads its arguments from the Lua
 * stack at L and returns how many results it pushed.
 */
using System;
using LuaInterface;

public class server_version_c2sDataWrap{
	public server_version_c2sDataWrap(){
	}

	/// <summary>
	/// Maps Lua-visible names to the static callbacks below; "__tostring" is the metamethod Lua's
	/// tostring uses, and "New" is the only way Lua creates an instance.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createserver_version_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	/// <summary>
	/// Each entry pairs a getter and a setter, so Lua reads and writes msgid and auth directly on
	/// the wrapped object.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
	};

	/// <summary>
	/// Accepts only a call with no arguments; any other argument count reports a Lua error naming
	/// the method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createserver_version_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);
		if (count == 0)
		{
			msg_class.server_version_c2s.Data obj = new msg_class.server_version_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: server_version_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.server_version_c2s.Data));
		return 1;
	}

	/// <summary>
	/// Must run before scripts use the type; it binds regs and fields under the name
	/// msg_class.server_version_c2s_Data with System.Object as the base.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.server_version_c2s_Data", typeof(msg_class.server_version_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// Every field accessor follows this pattern: the wrapped object is at stack slot 1, and if it
	/// does not resolve, a table there yields "unknown member name" and anything else yields the
	/// nil-index error; it returns 1 for the one value pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.server_version_c2s.Data obj = (msg_class.server_version_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.server_version_c2s.Data obj = (msg_class.server_version_c2s.Data)o;
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	/// <summary>
	/// Setters take the new value from slot 3 and return 0 because they push nothing; the Lua
	/// number is cast to ushort, so 3.9 becomes 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.server_version_c2s.Data obj = (msg_class.server_version_c2s.Data)o;
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		if (o == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.server_version_c2s.Data obj = (msg_class.server_version_c2s.Data)o;
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	/// <summary>
	/// Falls back to a fixed label when slot 1 does not resolve to a wrapped object.
	/// </summary>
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
			LuaScriptMgr.Push(L, "Table: msg_class.server_version_c2s_Data");
		}
		return 1;
	}

	/// <summary>
	/// Expects exactly two arguments, the message at slot 1 and the OctetsStream at slot 2, and
	/// pushes back the stream that Data.Marshal returns, which is the one passed in.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.server_version_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.server_version_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result = obj.Marshal(os);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	/// <summary>
	/// Same argument layout as Marshal; the object's auth is replaced by one read from the stream.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.server_version_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.server_version_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result = obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	/// <summary>
	/// Lua-callable form of Data.ToString, taking the message as its single argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.server_version_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.server_version_c2s.Data>(L, 1);
		string text = obj.ToString();
		LuaScriptMgr.Push(L, text);
		return 1;
	}
}
