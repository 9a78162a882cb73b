/*
 * Binds the CallTip component's fields to Lua so that scripts can read and write them as if they
 * were table members. Register hands the static method table and field table to
 * LuaScriptMgr.RegisterLib under the name "CallTip". Every getter and setter follows one pattern:
 * it resolves the CallTip object from Lua stack slot 1 and raises a Lua error if that yields null.
 * A getter then pushes one field value and returns 1, and a setter assigns from slot 3 and returns
 * 0.
 */
using System;
using LuaInterface;

public class CallTipWrap
{
	/// <summary>
	/// Empty instance constructor. Every member the binding uses is static, so Lua access never
	/// needs an instance of this wrapper.
	/// </summary>
	public CallTipWrap(){}

	/// <summary>
	/// Static functions on the CallTip library. Each entry pairs the name Lua code uses with the
	/// callback that runs for it.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateCallTip),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Per-member accessor pairs. The string is only the name seen from Lua; which CallTip member
	/// is read or written is fixed inside each callback, so renaming an entry here leaves the C#
	/// side unchanged.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("luaClass", get_luaClass, set_luaClass),
		new LuaField("luaFunction", get_luaFunction, set_luaFunction),
		new LuaField("layer", get_layer, set_layer),
		new LuaField("assetType", get_assetType, set_assetType),
		new LuaField("isSetRenderQueue", get_isSetRenderQueue, set_isSetRenderQueue),
		new LuaField("depth", get_depth, set_depth),
		new LuaField("renderQueueValue", get_renderQueueValue, set_renderQueueValue),
		new LuaField("ItemRealID", get_ItemRealID, set_ItemRealID),
		new LuaField("bShowTip", get_bShowTip, set_bShowTip),
		new LuaField("ItemID", get_ItemID, set_ItemID),
		new LuaField("ItemLevel", get_ItemLevel, set_ItemLevel),
	};

	/// <summary>
	/// Registered as New, but it only raises a Lua error, so Lua code cannot construct a CallTip
	/// through this binding.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateCallTip(IntPtr L)
	{
		LuaDLL.luaL_error(L, "CallTip class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of CallTip itself, not of this wrapper. The returned 1 tells Lua how
	/// many results are on the stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(CallTip));
		return 1;
	}

	/// <summary>
	/// Installs the library into Lua state L. The private fields table is handed out only here.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// CallTip is passed as a Type, while its base is named by the string
		// "UnityEngine.MonoBehaviour".
		LuaScriptMgr.RegisterLib(L, "CallTip", typeof(CallTip), regs, fields, "UnityEngine.MonoBehaviour");
	}

	/// <summary>
	/// Getter pattern shared by every get_ callback: find the object in slot 1, push one field, and
	/// return 1 as the result count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luaClass(IntPtr L)
	{
		// Slot 1 holds the value being indexed. GetLuaObject maps it back to the C# object it
		// wraps, and null means no usable object was found there.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// The Lua type of slot 1 picks the message. A table that wraps no object gets an
			// unknown-member error, and anything else, such as nil, gets a nil-index error.
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaClass");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaClass on a nil value");
			}
		}

		// Direct cast, not as, so an object of another type throws InvalidCastException here
		// instead of reading a wrong field.
		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.luaClass);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_luaFunction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaFunction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaFunction on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.luaFunction);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_layer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name layer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index layer on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.layer);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_assetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetType on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// assetType is the only getter that uses PushEnum instead of Push, and its setter reads
		// the value back through GetNetObject<AssetType>.
		LuaScriptMgr.PushEnum(L, obj.assetType);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSetRenderQueue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSetRenderQueue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSetRenderQueue on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Bool fields go through the same Push call as ints; the getter does no conversion of its
		// own.
		LuaScriptMgr.Push(L, obj.isSetRenderQueue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_depth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name depth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index depth on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.depth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_renderQueueValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderQueueValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderQueueValue on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.renderQueueValue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ItemRealID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemRealID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemRealID on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Pushed with the same call as the int fields, even though the setter stores this one as a
		// long.
		LuaScriptMgr.Push(L, obj.ItemRealID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bShowTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bShowTip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bShowTip on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.bShowTip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ItemID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemID on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		LuaScriptMgr.Push(L, obj.ItemID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ItemLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemLevel on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Last getter. Like the others it returns 1, because exactly one value was pushed.
		LuaScriptMgr.Push(L, obj.ItemLevel);
		return 1;
	}

	/// <summary>
	/// Setter pattern shared by every set_ callback: same lookup and error messages as the getters,
	/// then the value is read from slot 3 and assigned, returning 0 because nothing is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luaClass(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaClass");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaClass on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// The new value comes from slot 3. No setter reads slot 2, so the field written is decided
		// by this callback alone.
		obj.luaClass = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_luaFunction(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name luaFunction");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index luaFunction on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		obj.luaFunction = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_layer(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name layer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index layer on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// The number is cast to int, so a fractional value is truncated toward zero: assigning 3.9
		// stores 3, and -2.5 stores -2.
		obj.layer = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_assetType(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name assetType");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index assetType on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Unlike the numeric fields, this value is not read with GetNumber. It must come through
		// GetNetObject<AssetType> from slot 3.
		obj.assetType = LuaScriptMgr.GetNetObject<AssetType>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSetRenderQueue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isSetRenderQueue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isSetRenderQueue on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// GetBoolean converts slot 3 into the C# bool for this flag.
		obj.isSetRenderQueue = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_depth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name depth");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index depth on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Uses the same truncating int cast as layer, so 7.8 stores 7.
		obj.depth = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_renderQueueValue(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name renderQueueValue");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index renderQueueValue on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Assigned on its own. Writing renderQueueValue never touches isSetRenderQueue, so Lua
		// code has to set the flag separately.
		obj.renderQueueValue = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ItemRealID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemRealID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemRealID on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Cast to long, the only 64-bit field in this binding, so IDs above the int range fit.
		// Fractions are still dropped: 12.5 stores 12.
		obj.ItemRealID = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bShowTip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bShowTip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bShowTip on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Uses the same boolean read as isSetRenderQueue.
		obj.bShowTip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ItemID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemID on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Cast to int like layer, unlike ItemRealID, which is stored as a long.
		obj.ItemID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_ItemLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ItemLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ItemLevel on a nil value");
			}
		}

		CallTip obj = (CallTip)o;
		// Last setter. Like every other one, it returns 0 because an assignment gives Lua no
		// results.
		obj.ItemLevel = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
