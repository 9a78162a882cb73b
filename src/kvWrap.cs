/*
 * Exposes msg_class.kv to Lua scripts through LuaScriptMgr. Register passes the method table regs
 * and the field table fields to LuaScriptMgr.RegisterLib under the name "msg_class.kv" with base
 * "System.Object". From then on, Lua calls arrive at these static callbacks with the Lua state
 * pointer L. Each callback reads its arguments off the Lua stack by position, calls the matching
 * kv constructor, member or method, pushes any result, and returns how many values it pushed.
 * Field getters find the kv object at stack index 1, and setters take it from index 1 with the new
 * value at index 3.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class kvWrap
{
	/// <summary>
	/// Method names Lua can call on msg_class.kv, each bound to a callback below. "New" reaches the
	/// overloaded constructor dispatcher _Createkv. Both "__tostring" and "ToString" produce text,
	/// but through different callbacks with different argument checks.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("get_key_type", get_key_type),
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createkv),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Field accessors as getter/setter pairs, one pair per kv member. The Lua-visible name is the
	/// first argument, and the getters and setters repeat that same name in their error messages,
	/// so a rename must change both places.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("key", get_key, set_key),
		new LuaField("_value_bool", get__value_bool, set__value_bool),
		new LuaField("_value_sbyte", get__value_sbyte, set__value_sbyte),
		new LuaField("_value_short", get__value_short, set__value_short),
		new LuaField("_value_int", get__value_int, set__value_int),
		new LuaField("_value_long", get__value_long, set__value_long),
		new LuaField("_value_string", get__value_string, set__value_string),
		new LuaField("_value_list_bool", get__value_list_bool, set__value_list_bool),
		new LuaField("_value_list_sbyte", get__value_list_sbyte, set__value_list_sbyte),
		new LuaField("_value_list_short", get__value_list_short, set__value_list_short),
		new LuaField("_value_list_int", get__value_list_int, set__value_list_int),
		new LuaField("_value_list_long", get__value_list_long, set__value_list_long),
		new LuaField("_value_list_string", get__value_list_string, set__value_list_string),
	};

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback that native Lua code can invoke;
	/// every callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createkv(IntPtr L)
	{
		// Number of arguments Lua passed to New, read from the top index of the stack.
		int count = LuaDLL.lua_gettop(L);

		// Calling New with no arguments builds kv with its parameterless constructor, and the new
		// object is the single return value.
		if (count <= 0)
		{
			msg_class.kv obj = new msg_class.kv();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Each array is one (key, value) signature. CheckTypes compares it with the stack starting
		// at index 1. The key slot is short in every signature, and only the value type differs.
		Type[] types = new Type[] { typeof(short), typeof(List<short>) };
		Type[] types2 = new Type[] { typeof(short), typeof(List<sbyte>) };
		Type[] types3 = new Type[] { typeof(short), typeof(List<bool>) };
		Type[] types4 = new Type[] { typeof(short), typeof(List<string>) };
		Type[] types5 = new Type[] { typeof(short), typeof(List<long>) };
		Type[] types6 = new Type[] { typeof(short), typeof(List<int>) };
		Type[] types7 = new Type[] { typeof(short), typeof(short) };
		Type[] types8 = new Type[] { typeof(short), typeof(sbyte) };
		Type[] types9 = new Type[] { typeof(short), typeof(bool) };
		Type[] types10 = new Type[] { typeof(short), typeof(string) };
		Type[] types11 = new Type[] { typeof(short), typeof(long) };
		Type[] types12 = new Type[] { typeof(short), typeof(int) };

		// The branches are tried in order, and the first whose CheckTypes succeeds builds the
		// object. Reordering them can change which kv constructor overload a given Lua call
		// reaches.
		if (count == 2 && LuaScriptMgr.CheckTypes(L, types, 1))
		{
			// The Lua number is narrowed with an explicit cast, so a fractional key such as 3.7
			// becomes 3. Every branch reads the key the same way.
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			// The list must already be a C# List<short> object on the Lua side; GetNetObject
			// fetches it from stack index 2.
			List<short> arg1 = LuaScriptMgr.GetNetObject<List<short>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types2, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			List<sbyte> arg1 = LuaScriptMgr.GetNetObject<List<sbyte>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types3, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			List<bool> arg1 = LuaScriptMgr.GetNetObject<List<bool>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types4, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			List<string> arg1 = LuaScriptMgr.GetNetObject<List<string>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types5, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			List<long> arg1 = LuaScriptMgr.GetNetObject<List<long>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types6, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			List<int> arg1 = LuaScriptMgr.GetNetObject<List<int>>(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types7, 1))
		{
			// Scalar value branches narrow the second number with the same kind of cast as the
			// key; here both arguments become short.
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			short arg1 = (short)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types8, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			// The cast to sbyte truncates toward zero like the key cast, so -2.9 becomes -2.
			sbyte arg1 = (sbyte)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types9, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			// The bool branch reads index 2 with GetBoolean instead of GetNumber.
			bool arg1 = LuaScriptMgr.GetBoolean(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types10, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			// A string value is read with GetString and passed straight to the string constructor
			// overload.
			string arg1 = LuaScriptMgr.GetString(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types11, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			// A long value also comes from GetNumber, so it passes through the same numeric
			// reading as every other scalar branch before the cast.
			long arg1 = (long)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2 && LuaScriptMgr.CheckTypes(L, types12, 1))
		{
			short arg0 = (short)LuaScriptMgr.GetNumber(L, 1);
			int arg1 = (int)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kv obj = new msg_class.kv(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Reached when the argument count is anything other than 0 or 2, or when two arguments
		// match none of the twelve signatures. luaL_error raises a Lua error, and the returned int
		// only satisfies the callback signature.
		return LuaDLL.luaL_error(L, "invalid arguments to method: kv.New");
	}

	/// <summary>
	/// Pushes the System.Type of kv so Lua code can get the C# type object, for instance to pass on
	/// to other bound APIs.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.kv));
		return 1;
	}

	/// <summary>
	/// Registration has to happen on the given Lua state before scripts can reference msg_class.kv.
	/// It binds both tables and names System.Object as the base type.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.kv", typeof(msg_class.kv), regs, fields, "System.Object");
	}

	/// <summary>
	/// Every getter follows the same shape: resolve the kv object at index 1, raise a Lua error if
	/// it is missing, otherwise push one member value and return 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_key(IntPtr L)
	{
		// GetLuaObject returns null when index 1 does not hold a C# object. That is the case for a
		// plain Lua table or for nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table at index 1 means the member was looked up on an ordinary Lua table, which
			// has no such member. Anything else is reported as indexing a nil value.
			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name key");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index key on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The key is a short and goes to Lua through Push, the overload used for plain values.
		LuaScriptMgr.Push(L, obj.key);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_bool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_bool");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_bool on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// Scalar getters such as this bool one use Push, so Lua receives an ordinary boolean,
		// number or string.
		LuaScriptMgr.Push(L, obj._value_bool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_sbyte(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_sbyte");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_sbyte on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.Push(L, obj._value_sbyte);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_short(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_short");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_short on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// Reads the short value member. In Lua it arrives as a number, just like the sbyte, int
		// and long members.
		LuaScriptMgr.Push(L, obj._value_short);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_int");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_int on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.Push(L, obj._value_int);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_long(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_long");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_long on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The long member is pushed through Push like the smaller integer members.
		LuaScriptMgr.Push(L, obj._value_long);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_string(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_string");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_string on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// A string member is pushed with Push, the same call the scalar getters use.
		LuaScriptMgr.Push(L, obj._value_string);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_bool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_bool");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_bool on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The list getters use PushObject rather than Push, so Lua receives the List<bool> as a C#
		// object instead of a converted Lua value.
		LuaScriptMgr.PushObject(L, obj._value_list_bool);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_sbyte(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_sbyte");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_sbyte on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.PushObject(L, obj._value_list_sbyte);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_short(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_short");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_short on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// Same list pattern as the other list getters, here for the List<short> member.
		LuaScriptMgr.PushObject(L, obj._value_list_short);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_int");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_int on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.PushObject(L, obj._value_list_int);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_long(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_long");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_long on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.PushObject(L, obj._value_list_long);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get__value_list_string(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_string");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_string on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		LuaScriptMgr.PushObject(L, obj._value_list_string);
		// The list-of-string getter is the last of the six list getters, and all of them push
		// through PushObject.
		return 1;
	}

	/// <summary>
	/// Every setter mirrors its getter's null check, then reads the new value from stack index 3
	/// and assigns it. It returns 0 because nothing is pushed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_key(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name key");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index key on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The new key is narrowed to short with the same cast that New uses, so assigning 12.9
		// stores 12.
		obj.key = (short)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_bool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_bool");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_bool on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// A bool setter reads index 3 with GetBoolean. It never goes through a numeric cast.
		obj._value_bool = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_sbyte(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_sbyte");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_sbyte on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The cast truncates toward zero, so setting -7.5 stores -7 in the sbyte member.
		obj._value_sbyte = (sbyte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_short(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_short");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_short on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The short setter narrows index 3 the same way the short key setter does.
		obj._value_short = (short)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_int");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_int on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The int setter uses the same GetNumber-then-cast path, so 4.99 is stored as 4.
		obj._value_int = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_long(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_long");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_long on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The long setter goes through the same GetNumber path as the smaller integer setters
		// before its cast.
		obj._value_long = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_string(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_string");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_string on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The string member is assigned whatever GetString returns for index 3.
		obj._value_string = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_bool(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_bool");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_bool on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// List setters expect a C# List object of exactly the element type at index 3, fetched
		// with GetNetObject<List<bool>> here.
		obj._value_list_bool = LuaScriptMgr.GetNetObject<List<bool>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_sbyte(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_sbyte");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_sbyte on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		obj._value_list_sbyte = LuaScriptMgr.GetNetObject<List<sbyte>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_short(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_short");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_short on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// Same pattern with List<short>; a list of a different element type is a different generic
		// type from the one requested.
		obj._value_list_short = LuaScriptMgr.GetNetObject<List<short>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_int(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_int");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_int on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		obj._value_list_int = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_long(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_long");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_long on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		obj._value_list_long = LuaScriptMgr.GetNetObject<List<long>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set__value_list_string(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				return LuaDLL.luaL_error(L, "unknown member name _value_list_string");
			}
			else
			{
				return LuaDLL.luaL_error(L, "attempt to index _value_list_string on a nil value");
			}
		}

		msg_class.kv obj = (msg_class.kv)o;
		// The list-of-string setter completes the field table; each of the thirteen pairs in
		// fields points at one getter and one setter in this class.
		obj._value_list_string = LuaScriptMgr.GetNetObject<List<string>>(L, 3);
		return 0;
	}

	/// <summary>
	/// Backs the __tostring metamethod. It uses the object's own ToString when index 1 resolves to
	/// a C# object, and otherwise pushes a fixed label instead of raising an error.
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
			// The fallback covers the case where __tostring runs on something that is not a
			// wrapped kv, such as the registered library table itself.
			LuaScriptMgr.Push(L, "Table: msg_class.kv");
		}

		return 1;
	}

	/// <summary>
	/// Requires exactly two arguments: the kv at index 1 acting as self, and a number at index 2
	/// narrowed to short. The KEY_TYPE result is pushed with PushEnum so Lua receives it as an enum
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_key_type(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kv obj = LuaScriptMgr.GetNetObject<msg_class.kv>(L, 1);
		// The argument is truncated the same way as keys in New, so 5.6 is passed as 5.
		short arg0 = (short)LuaScriptMgr.GetNumber(L, 2);
		KEY_TYPE o = obj.get_key_type(arg0);
		LuaScriptMgr.PushEnum(L, o);
		return 1;
	}

	/// <summary>
	/// Takes the kv and an OctetsStream, both as C# objects, and calls kv.Marshal with the stream.
	/// Whatever stream that method returns is pushed back as the single result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kv obj = LuaScriptMgr.GetNetObject<msg_class.kv>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument checks and call shape as Marshal, but it calls kv.Unmarshal with the stream
	/// and returns the stream that method yields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kv obj = LuaScriptMgr.GetNetObject<msg_class.kv>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// The method form of ToString. Unlike Lua_ToString it checks for exactly one argument and
	/// fetches the kv with GetNetObject, so it has no fallback label for a non-kv argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kv obj = LuaScriptMgr.GetNetObject<msg_class.kv>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
