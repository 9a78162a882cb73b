/*
 * Exposes the message type msg_class.stoneslot_reward_c2s.Data to Lua scripts through LuaInterface
 * callbacks. Register hands the regs method table and the fields accessor table to
 * LuaScriptMgr.RegisterLib, under the Lua name msg_class.stoneslot_reward_c2s_Data. Each callback
 * reads its arguments from the Lua stack of L and pushes its results back, and the int it returns
 * is the number of values pushed. The field accessors find the wrapped object at stack index 1.
 * New, Marshal and Unmarshal let a script build the message with a hero id and stone id and write
 * it to or read it from an OctetsStream.
 */
using System;

using LuaInterface;

public class stoneslot_reward_c2sDataWrap
{
	public stoneslot_reward_c2sDataWrap()
	{
	}

	/// <summary>
	/// Names that Lua scripts call on the class, each bound to a static callback below;
	/// "__tostring" is the metamethod Lua uses when the object is converted to a string.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createstoneslot_reward_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};


	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter, so a script reading or
	/// assigning obj.heroid runs get_heroid or set_heroid.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("heroid", get_heroid, set_heroid),
		new LuaField("stoneid", get_stoneid, set_stoneid),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createstoneslot_reward_c2sData(IntPtr L)
	{
		// The constructor overload is chosen purely by how many arguments Lua passed, not by their
		// types.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// With no arguments the default constructor is used and the new object is pushed as
			// the single return value.
			msg_class.stoneslot_reward_c2s.Data obj = new msg_class.stoneslot_reward_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Exactly two arguments are taken positionally as heroid then stoneid; the casts
			// narrow the Lua numbers, so a stoneid outside -32768..32767 does not keep its value.
			ulong heroid = (ulong)LuaScriptMgr.GetNumber(L, 1);
			short stoneid = (short)LuaScriptMgr.GetNumber(L, 2);
			msg_class.stoneslot_reward_c2s.Data obj = new msg_class.stoneslot_reward_c2s.Data(heroid, stoneid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// Any other argument count, such as 1 or 3, raises a Lua error naming the method, and
			// nothing is pushed.
			LuaDLL.luaL_error(L, "invalid arguments to method: stoneslot_reward_c2s.Data.New");
			return 0;
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of the wrapped message so Lua code can compare or pass the type
		// itself.
		LuaScriptMgr.Push(L, typeof(msg_class.stoneslot_reward_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The Lua name uses an underscore where the C# name has the nested-type dot, and the class
		// is registered as deriving from System.Object.
		LuaScriptMgr.RegisterLib(L, "msg_class.stoneslot_reward_c2s_Data", typeof(msg_class.stoneslot_reward_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// Stack index 1 holds the object being indexed; a null result means it is not a wrapped C#
		// object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// A plain Lua table gets an unknown-member error, anything else a nil-index error;
			// luaL_error raises a Lua error, so the cast below is not reached when o is null.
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

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		// auth is a reference object, so it is pushed with PushObject rather than the Push
		// overloads used for the numeric fields.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.heroid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_stoneid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stoneid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stoneid on a nil value");
			}
		}

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.stoneid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		// Setters follow the index, key, value stack layout, so the new value is at index 3; the
		// number is narrowed to ushort, and nothing is returned to Lua.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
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

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		// The assigned value must be a wrapped msg_class.http_auth object taken from index 3.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroid on a nil value");
			}
		}

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		obj.heroid = (ulong)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_stoneid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name stoneid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index stoneid on a nil value");
			}
		}

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)o;
		// Same narrowing to short as in the two-argument constructor.
		obj.stoneid = (short)LuaScriptMgr.GetNumber(L, 3);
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
			// Reached when the value at index 1 is not a wrapped object, such as the class table
			// itself, so a fixed label is returned instead.
			LuaScriptMgr.Push(L, "Table: msg_class.stoneslot_reward_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Requires exactly two arguments: the message at index 1 and the target OctetsStream at
		// index 2.
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.stoneslot_reward_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);

		// Whatever stream obj.Marshal returns is pushed back, so the Lua caller receives it as the
		// result.
		OctetsStream ret = obj.Marshal(os);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.stoneslot_reward_c2s.Data>(L, 1);
		OctetsStream os = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);

		// Reads the message fields from the stream at index 2 into obj and pushes the stream that
		// Unmarshal returns.
		OctetsStream ret = obj.Unmarshal(os);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Unlike __tostring, this explicit method takes exactly one argument, the message, and has
		// no fallback text for a non-message value.
		LuaScriptMgr.CheckArgsCount(L, 1);

		msg_class.stoneslot_reward_c2s.Data obj = (msg_class.stoneslot_reward_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.stoneslot_reward_c2s.Data>(L, 1);

		string ret = obj.ToString();
		LuaScriptMgr.Push(L, ret);
		return 1;
	}
}
