/*
 * Makes msg_class.hero usable from Lua as msg_class.hero. Its id is an unsigned 64-bit number and
 * its attrs is a List of msg_class.kv. Register passes regs and fields to
 * LuaScriptMgr.RegisterLib, and the callbacks then read stack slots, work on the hero and push
 * results. Marshal and Unmarshal pass an OctetsStream to the hero's own methods.
 */
using System;
using LuaInterface;
using System.Collections.Generic;
public class heroWrap
{
	/// <summary>
	/// "__tostring" uses the standard Lua metamethod name; "New" is the constructor callback.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createhero),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Two properties, id and attrs, each with a getter and a setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("id", get_id, set_id),
		new LuaField("attrs", get_attrs, set_attrs),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createhero(IntPtr L)
	{
		// With 0 arguments it builds an empty hero. With 2, slot 1 is cast to UInt64 and slot 2 is
		// read through GetNetObject as a .NET List of kv. Any other count raises the hero.New
		// error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.hero obj = new msg_class.hero();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// The ulong cast drops fractions, so 7.9 becomes 7.
			System.UInt64 arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			System.Collections.Generic.List<msg_class.kv> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.kv>>(L, 2);
			msg_class.hero obj = new msg_class.hero(arg0,arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: hero.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.hero));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Unlike the message wrappers, the Lua name has no underscore because hero is not a nested
		// class. Lua can reach it only after this call.
		LuaScriptMgr.RegisterLib(L, "msg_class.hero", typeof(msg_class.hero), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_id(IntPtr L)
	{
		// Slot 1 is the hero being indexed. If no object stands behind it, a table there gives the
		// unknown-member error and any other value gives the nil-index error.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		msg_class.hero o = (msg_class.hero)obj;
		LuaScriptMgr.Push(L, o.id);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attrs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attrs on a nil value");
			}
		}

		msg_class.hero o = (msg_class.hero)obj;
		// attrs is a List object, so it goes through PushObject rather than Push.
		LuaScriptMgr.PushObject(L, o.attrs);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_id(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name id");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index id on a nil value");
			}
		}

		msg_class.hero o = (msg_class.hero)obj;
		// Setters read the new value from slot 3, because slot 1 is the hero being changed.
		o.id = (System.UInt64)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_attrs(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name attrs");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index attrs on a nil value");
			}
		}

		msg_class.hero o = (msg_class.hero)obj;
		// Slot 3 is read with GetNetObject as a List of msg_class.kv and assigned to attrs.
		o.attrs = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.kv>>(L, 3);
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
			// Fallback label for when slot 1 holds no wrapped hero.
			LuaScriptMgr.Push(L, "Table: msg_class.hero");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments: the hero, then the OctetsStream. Whatever stream hero.Marshal
		// returns is pushed back.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero obj = LuaScriptMgr.GetNetObject<msg_class.hero>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.hero obj = LuaScriptMgr.GetNetObject<msg_class.hero>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Same as Marshal, but it calls hero.Unmarshal.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Needs exactly one argument and has no fallback text, unlike Lua_ToString.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.hero obj = LuaScriptMgr.GetNetObject<msg_class.hero>(L, 1);
		System.String o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
