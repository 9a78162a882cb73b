/*
 * Exposes instance_sweep_c2s... no wait, this is the first file: Exposes
 * instance_realive_all_c2s.Data to Lua. Register publishes the New constructor, the Marshal,
 * Unmarshal and ToString calls, and the msgid, auth and seal fields under one library name. Each
 * callback reads its arguments from the Lua stack and pushes at most one result. Field accessors
 * reach the object through GetTarget, which turns a missing object into a Lua error naming the
 * member.
 */
using System;
using LuaInterface;
using msg_class;

public class instance_realive_all_c2sDataWrap
{
	/// <summary>
	/// Method table handed to RegisterLib; the __tostring entry sends Lua's tostring on a wrapped
	/// Data to Lua_ToString.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", new LuaCSFunction(_Createinstance_realive_all_c2sData)),
		new LuaMethod("GetClassType", new LuaCSFunction(GetClassType)),
		new LuaMethod("__tostring", new LuaCSFunction(Lua_ToString)),
	};

	/// <summary>
	/// Each entry pairs a getter and a setter for one public field of Data, so scripts read and
	/// write the fields directly.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", new LuaCSFunction(get_msgid), new LuaCSFunction(set_msgid)),
		new LuaField("auth", new LuaCSFunction(get_auth), new LuaCSFunction(set_auth)),
		new LuaField("seal", new LuaCSFunction(get_seal), new LuaCSFunction(set_seal)),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createinstance_realive_all_c2sData(IntPtr L)
	{
		// The argument count picks the constructor: none gives a Data with the default auth, and
		// one number goes to Data(ulong), which stores it in msgid as a ushort. Any other count
		// raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			instance_realive_all_c2s.Data obj = new instance_realive_all_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		if (count == 1)
		{
			// Lua numbers arrive as double, and the cast drops the fraction, so 5.7 becomes 5.
			ulong arg0 = (ulong)LuaScriptMgr.GetNumber(L, 1);
			instance_realive_all_c2s.Data obj = new instance_realive_all_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: instance_realive_all_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(instance_realive_all_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Scripts see the type as msg_class.instance_realive_all_c2s_Data, with System.Object as
		// its base.
		LuaScriptMgr.RegisterLib(L, "msg_class.instance_realive_all_c2s_Data", typeof(instance_realive_all_c2s.Data), regs, fields, "System.Object");
	}

	static instance_realive_all_c2s.Data GetTarget(IntPtr L, string member)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);

		if (target == null)
		{
			LuaTypes type = LuaDLL.lua_type(L, 1);

			// A table that maps to no C# object gets the unknown-member message; anything else,
			// such as nil, gets the nil-index message.
			if (type == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + member);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
			}
		}

		return (instance_realive_all_c2s.Data)target;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "msgid");
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "auth");
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_seal(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "seal");
		LuaScriptMgr.Push(L, obj.seal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "msgid");
		// Setters read the new value from slot 3, after the object and the key. The cast
		// truncates, so 2.5 stores 2.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "auth");
		// auth is taken as an http_auth object rather than a number.
		obj.auth = LuaScriptMgr.GetNetObject<http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_seal(IntPtr L)
	{
		instance_realive_all_c2s.Data obj = GetTarget(L, "seal");
		obj.seal = (ulong)LuaScriptMgr.GetNumber(L, 3);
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
			// This fallback text is used when slot 1 is not a wrapped object.
			LuaScriptMgr.Push(L, "Table: msg_class.instance_realive_all_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Exactly two arguments, the Data and an OctetsStream. Data.Marshal appends the
		// brace-delimited key=value form of msgid, auth and seal, then returns the same stream,
		// which is pushed back to the script.
		LuaScriptMgr.CheckArgsCount(L, 2);
		instance_realive_all_c2s.Data obj = LuaScriptMgr.GetNetObject<instance_realive_all_c2s.Data>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result = obj.Marshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Fields are read back in the order Marshal writes them, filling the Data in slot 1.
		LuaScriptMgr.CheckArgsCount(L, 2);
		instance_realive_all_c2s.Data obj = LuaScriptMgr.GetNetObject<instance_realive_all_c2s.Data>(L, 1);
		OctetsStream stream = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream result = obj.Unmarshal(stream);
		LuaScriptMgr.PushObject(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		instance_realive_all_c2s.Data obj = LuaScriptMgr.GetNetObject<instance_realive_all_c2s.Data>(L, 1);
		// The result is an empty string unless OUTPUT_DESCRIPT_TO_CLIENT is defined.
		string text = obj.ToString();
		LuaScriptMgr.Push(L, text);
		return 1;
	}
}
