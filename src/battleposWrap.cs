/*
 * Exposes msg_class.battlepos to Lua scripts under the same name. Register supplies the method and
 * field tables and must run on a state before scripts can use that name. Scripts construct a
 * battlepos either empty or from classid and heroid, then read or assign those two members through
 * getter and setter callbacks. Marshal and Unmarshal hand an OctetsStream to the object and push
 * the stream it returns. Each callback works only through the Lua stack L and returns its count of
 * pushed results.
 */
using System;
using LuaInterface;

public class battleposWrap
{
	/// <summary>
	/// __tostring is the metamethod for Lua string conversion, and ToString is the by-name call
	/// that requires exactly one argument.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createbattlepos),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each field name is bound to the getter and setter callbacks that read or assign it.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("classid", get_classid, set_classid),
		new LuaField("heroid", get_heroid, set_heroid),
	};

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int _Createbattlepos(IntPtr L)
	{
		// Zero arguments select the default constructor, exactly two select the classid-and-heroid
		// constructor, and any other count is an error.
		int argc = LuaDLL.lua_gettop(L);

		if (argc == 0)
		{
			msg_class.battlepos obj = new msg_class.battlepos();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (argc == 2)
		{
			byte  classid;
			ulong heroid_1;

			// Argument order matters: slot 1 becomes the byte classid and slot 2 the ulong heroid,
			// so New(3, 1001) builds battlepos(3, 1001). Both casts truncate toward zero.
			classid = (byte)LuaScriptMgr.GetNumber(L, 1);
			heroid_1 = (ulong)LuaScriptMgr.GetNumber(L, 2);
			msg_class.battlepos obj = new msg_class.battlepos(classid, heroid_1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// luaL_error raises a Lua error, so the return 0 is not reached in normal flow.
		LuaDLL.luaL_error(L, "invalid arguments to method: battlepos.New");
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.battlepos));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.battlepos", typeof(msg_class.battlepos), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_classid(IntPtr L)
	{
		// A null from slot 1 means it is not a C# object. The message separates a Lua table from
		// nil or any other value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name classid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index classid on a nil value");
			}
		}

		msg_class.battlepos obj = (msg_class.battlepos)o;
		LuaScriptMgr.Push(L, obj.classid);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int get_heroid(IntPtr L)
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

		msg_class.battlepos obj = (msg_class.battlepos)o;
		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int set_classid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name classid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index classid on a nil value");
			}
		}

		msg_class.battlepos obj = (msg_class.battlepos)o;
		// Slot 3 holds the assigned value. The byte cast truncates toward zero, so 5.5 stores 5.
		obj.classid = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int set_heroid(IntPtr L)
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

		msg_class.battlepos obj = (msg_class.battlepos)o;
		// The ulong cast truncates toward zero, so assigning 12.7 stores 12.
		obj.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// A non-object in slot 1 yields the fixed label instead of a ToString call.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.battlepos");
		}

		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Marshal(IntPtr L)
	{
		// Exactly two arguments are required, the battlepos in slot 1 and the OctetsStream in slot
		// 2. The stream returned by Marshal is pushed as the single result.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.battlepos obj = LuaScriptMgr.GetNetObject<msg_class.battlepos>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Marshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Unmarshal takes the same arguments as Marshal and pushes the stream returned by the
		// object's Unmarshal.
		msg_class.battlepos obj = LuaScriptMgr.GetNetObject<msg_class.battlepos>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream objRet = (OctetsStream)obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, objRet);
		return 1;
	}

	[MonoPInvokeCallback (typeof (LuaCSFunction))]
	private static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.battlepos obj = LuaScriptMgr.GetNetObject<msg_class.battlepos>(L, 1);
		string s = obj.ToString();
		LuaScriptMgr.Push(L, s);
		return 1;
	}
}
