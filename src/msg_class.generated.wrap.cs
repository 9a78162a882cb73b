/*
 * Exposes three message data types, each a nested Data class under a msg_class type, to Lua
 * scripts through LuaInterface. Each wrapper class pairs a regs table of callable methods with a
 * fields table of getter and setter callbacks. Its Register method hands both tables to
 * LuaScriptMgr.RegisterLib under a dotted library name. From Lua, New builds an instance, field
 * reads and writes go through the per-field callbacks, and Marshal or Unmarshal pass the instance
 * and an OctetsStream to the Data method of the same name. Register must run on a Lua state before
 * scripts can use that library name; the callbacks keep no state beyond the Lua stack they are
 * given.
 */
using UnityEngine;
using System;
using LuaInterface;

/// <summary>
/// Lua binding for msg_class.illustrations_award_c2s.Data, whose fields are msgid, auth and
/// illusid; New can set illusid, and the other fields are set only through their setters.
/// </summary>
public class illustrations_award_c2sDataWrap
{
	/// <summary>
	/// Method table passed to RegisterLib; each entry maps the name Lua calls to a static callback,
	/// and "__tostring" is the metamethod Lua uses when the value is turned into a string, separate
	/// from the callable ToString entry.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createillustrations_award_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Field table passed to RegisterLib; each entry names a field and the getter and setter that
	/// read or write it on the C# object behind the Lua value.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("illusid", get_illusid, set_illusid),
	};

	/// <summary>
	/// Constructor exposed to Lua as New, choosing the Data constructor overload by how many
	/// arguments Lua passed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createillustrations_award_c2sData(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the argument count.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.illustrations_award_c2s.Data obj = new msg_class.illustrations_award_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// Lua numbers arrive as doubles, so the cast drops any fraction toward zero: passing
			// 12.9 builds Data with illusid 12.
			uint illusid = (uint)LuaScriptMgr.GetNumber(L, 1);
			msg_class.illustrations_award_c2s.Data obj = new msg_class.illustrations_award_c2s.Data(illusid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// Any count other than zero or one, for example two arguments, ends in this Lua error; the
		// 0 returned after it reports no results.
		LuaDLL.luaL_error(L, "invalid arguments to method: illustrations_award_c2s.Data.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of the wrapped Data class so Lua code can obtain it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.illustrations_award_c2s.Data));
		return 1;
	}

	/// <summary>
	/// Registers this class on the given Lua state; it must be called before scripts reference the
	/// library name.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// "System.Object" is passed as the base type name, and regs and fields supply the methods
		// and fields this wrapper exposes to Lua.
		LuaScriptMgr.RegisterLib(L, "msg_class.illustrations_award_c2s_Data", typeof(msg_class.illustrations_award_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// Field getter: Lua passes the indexed value at stack slot 1 and expects the field value
	/// pushed as one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// GetLuaObject yields null when slot 1 carries no C# object, which selects between the two
		// error messages below.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			// A table with no object behind it means the name was looked up on a plain table, so
			// it reports an unknown member; any other type, such as nil, reports indexing a nil
			// value.
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		// The cast relies on slot 1 holding this Data type.
		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		// Push is used for the numeric msgid, whereas auth goes through PushObject because it is
		// an object reference.
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		// PushObject hands Lua the msg_class.http_auth reference held by the field.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_illusid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name illusid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index illusid on a nil value");
			}
		}

		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.illusid);
		return 1;
	}

	/// <summary>
	/// Field setter: the target object is at slot 1 and the new value is read from slot 3, and the
	/// callback returns no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		// The number at slot 3 is truncated toward zero into a ushort, so assigning 7.5 stores 7.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		// auth takes the object at slot 3 as a msg_class.http_auth rather than reading a number.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_illusid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name illusid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index illusid on a nil value");
			}
		}

		msg_class.illustrations_award_c2s.Data o = (msg_class.illustrations_award_c2s.Data)obj;
		// illusid is stored as a uint, truncating any fraction as in the constructor.
		o.illusid = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// __tostring handler: a C# object uses its own ToString, and a value without one gets a fixed
	/// label naming this library.
	/// </summary>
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
			LuaScriptMgr.Push(L, "Table: msg_class.illustrations_award_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Lua call shape is Marshal(data, stream): the argument count is checked as two, then both are
	/// converted from slots 1 and 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.illustrations_award_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_award_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The stream returned by Data.Marshal, not the argument at slot 2, is what gets pushed to
		// Lua.
		OctetsStream gen_ret = gen_to_be_invoked.Marshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	/// <summary>
	/// Same argument shape as Marshal, but calls Data.Unmarshal and pushes the stream it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.illustrations_award_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_award_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream gen_ret = gen_to_be_invoked.Unmarshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	/// <summary>
	/// Callable ToString entry; unlike __tostring it checks for one argument and converts it with
	/// GetNetObject instead of falling back to a fixed label.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.illustrations_award_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_award_c2s.Data>(L, 1);
		string gen_ret = gen_to_be_invoked.ToString(  );
		LuaScriptMgr.Push(L, gen_ret);
		return 1;
	}
}

/// <summary>
/// Lua binding for msg_class.illustrations_init_c2s.Data, built like the award wrapper but with
/// only msgid and auth and a New that takes no arguments.
/// </summary>
public class illustrations_init_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createillustrations_init_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Two fields, msgid and auth, each with a getter and a setter.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
	};

	/// <summary>
	/// Only the parameterless constructor is bound; New with any argument reaches the error below.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createillustrations_init_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.illustrations_init_c2s.Data obj = new msg_class.illustrations_init_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: illustrations_init_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.illustrations_init_c2s.Data));
		return 1;
	}

	/// <summary>
	/// Registers under "msg_class.illustrations_init_c2s_Data" with the same regs, fields and base
	/// type name pattern as the other wrappers.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.illustrations_init_c2s_Data", typeof(msg_class.illustrations_init_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.illustrations_init_c2s.Data o = (msg_class.illustrations_init_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.illustrations_init_c2s.Data o = (msg_class.illustrations_init_c2s.Data)obj;
		// auth is pushed as an object reference, as in the award wrapper.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.illustrations_init_c2s.Data o = (msg_class.illustrations_init_c2s.Data)obj;
		// Slot 3 holds the assigned value; a fractional number is truncated into the ushort.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.illustrations_init_c2s.Data o = (msg_class.illustrations_init_c2s.Data)obj;
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	/// <summary>
	/// Falls back to the fixed "Table: ..." label when slot 1 carries no C# object.
	/// </summary>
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
			LuaScriptMgr.Push(L, "Table: msg_class.illustrations_init_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Takes the Data at slot 1 and the OctetsStream at slot 2, then pushes the stream Data.Marshal
	/// returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.illustrations_init_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_init_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream gen_ret = gen_to_be_invoked.Marshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.illustrations_init_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_init_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream gen_ret = gen_to_be_invoked.Unmarshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.illustrations_init_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.illustrations_init_c2s.Data>(L, 1);
		string gen_ret = gen_to_be_invoked.ToString(  );
		LuaScriptMgr.Push(L, gen_ret);
		return 1;
	}
}

/// <summary>
/// Lua binding for msg_class.instance_charpter_reward_c2s.Data, adding rewardid and leveltype to
/// the msgid and auth fields shared with the other wrappers.
/// </summary>
public class instance_charpter_reward_c2sDataWrap
{
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createinstance_charpter_reward_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Four fields; rewardid is read and written as a ushort and leveltype as a byte.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("rewardid", get_rewardid, set_rewardid),
		new LuaField("leveltype", get_leveltype, set_leveltype),
	};

	/// <summary>
	/// New accepts zero arguments or exactly two, in the order rewardid then leveltype.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createinstance_charpter_reward_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.instance_charpter_reward_c2s.Data obj = new msg_class.instance_charpter_reward_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Argument 1 becomes rewardid and argument 2 leveltype, each truncated toward zero:
			// New(301.6, 2) builds Data with rewardid 301 and leveltype 2.
			ushort rewardid = (ushort)LuaScriptMgr.GetNumber(L, 1);
			byte leveltype = (byte)LuaScriptMgr.GetNumber(L, 2);
			msg_class.instance_charpter_reward_c2s.Data obj = new msg_class.instance_charpter_reward_c2s.Data(rewardid, leveltype);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		// One or three arguments, for example, fall through to this error, since only counts zero
		// and two are handled.
		LuaDLL.luaL_error(L, "invalid arguments to method: instance_charpter_reward_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.instance_charpter_reward_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The library name uses an underscore in place of the nested-type dot, matching the other
		// two wrappers.
		LuaScriptMgr.RegisterLib(L, "msg_class.instance_charpter_reward_c2s_Data", typeof(msg_class.instance_charpter_reward_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rewardid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardid on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		// rewardid goes out through Push as a number.
		LuaScriptMgr.Push(L, o.rewardid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_leveltype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leveltype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leveltype on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		// leveltype is pushed the same way, as a byte value.
		LuaScriptMgr.Push(L, o.leveltype);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rewardid(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name rewardid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index rewardid on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		// The value at slot 3 is truncated into a ushort before storing.
		o.rewardid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_leveltype(IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name leveltype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index leveltype on a nil value");
			}
		}

		msg_class.instance_charpter_reward_c2s.Data o = (msg_class.instance_charpter_reward_c2s.Data)obj;
		// leveltype is narrowed to a byte with the fraction dropped, so 3.9 stores 3.
		o.leveltype = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Same __tostring fallback as the other wrappers, with this library's name in the label.
	/// </summary>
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
			LuaScriptMgr.Push(L, "Table: msg_class.instance_charpter_reward_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Calls Data.Marshal with the OctetsStream at slot 2 and returns the resulting stream to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.instance_charpter_reward_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.instance_charpter_reward_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream gen_ret = gen_to_be_invoked.Marshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	/// <summary>
	/// Calls Data.Unmarshal on the Data at slot 1 with the stream at slot 2 and pushes the stream
	/// it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.instance_charpter_reward_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.instance_charpter_reward_c2s.Data>(L, 1);
		OctetsStream _os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream gen_ret = gen_to_be_invoked.Unmarshal( _os );
		LuaScriptMgr.PushObject(L, gen_ret);
		return 1;
	}

	/// <summary>
	/// Lua-callable ToString; checks for one argument and returns the Data's own string form.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.instance_charpter_reward_c2s.Data gen_to_be_invoked = LuaScriptMgr.GetNetObject<msg_class.instance_charpter_reward_c2s.Data>(L, 1);
		string gen_ret = gen_to_be_invoked.ToString(  );
		LuaScriptMgr.Push(L, gen_ret);
		return 1;
	}
}
