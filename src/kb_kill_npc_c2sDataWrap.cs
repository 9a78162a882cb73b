/*
 * Exposes msg_class.kb_kill_npc_c2s.Data to Lua scripts. Register installs the method table regs
 * and the field table fields under one dotted name. After that, scripts build instances with New,
 * read and write msgid, auth, npcid and killtype through paired getter and setter callbacks, and
 * move an instance to or from an OctetsStream with Marshal and Unmarshal. Each callback takes the
 * Lua state pointer, reads its arguments from fixed stack slots and returns how many values it
 * pushed. Only the two static tables persist between calls, and the type is reachable from Lua
 * only after Register has run.
 */
using UnityEngine;
using System;
using LuaInterface;

public class kb_kill_npc_c2sDataWrap
{
	/// <summary>
	/// The left-hand strings are the names scripts call, so New maps to the constructor callback
	/// and __tostring is the metamethod that Lua's tostring consults.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createkb_kill_npc_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Each entry binds a Lua field name to its getter and setter, so renaming an entry changes the
	/// name scripts must use.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("npcid", get_npcid, set_npcid),
		new LuaField("killtype", get_killtype, set_killtype),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createkb_kill_npc_c2sData(IntPtr L)
	{
		// The number of arguments on the stack picks the constructor: zero gives a default Data,
		// two gives the (uint, byte) overload, and any other count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.kb_kill_npc_c2s.Data obj = new msg_class.kb_kill_npc_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Lua numbers arrive as doubles and the casts drop any fraction, so New(12.9, 2.5)
			// builds Data(12, 2).
			uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
			byte arg1 = (byte)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kb_kill_npc_c2s.Data obj = new msg_class.kb_kill_npc_c2s.Data(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return 0 below
			// only satisfies the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: kb_kill_npc_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type itself rather than an instance.
		LuaScriptMgr.Push(L, typeof(msg_class.kb_kill_npc_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// System.Object is given as the declared base of the registered type.
		LuaScriptMgr.RegisterLib(L, "msg_class.kb_kill_npc_c2s_Data", typeof(msg_class.kb_kill_npc_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// A null result is reported as an unknown member when slot 1 is a plain table, and as
		// indexing nil otherwise.
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		// auth is an object rather than a number, so it is pushed with PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_npcid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name npcid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index npcid on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.npcid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_killtype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name killtype");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index killtype on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.killtype);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		// Slot 1 holds the target object and slot 3 holds the assigned value.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name msgid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		// The cast to UInt16 drops fractions, so assigning 40.7 stores 40.
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name auth");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		// Slot 3 is resolved to an http_auth through GetNetObject before being stored.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_npcid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name npcid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index npcid on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		obj.npcid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_killtype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name killtype");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index killtype on a nil value");
			}
		}

		msg_class.kb_kill_npc_c2s.Data obj = (msg_class.kb_kill_npc_c2s.Data)o;
		// killtype is stored as a Byte, so assigning 3.9 stores 3.
		obj.killtype = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o != null)
		{
			// Uses the Data object's own ToString; the fixed text below is used only when slot 1
			// does not resolve to an object.
			LuaScriptMgr.Push(L, o.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.kb_kill_npc_c2s_Data");
		}

        return 1;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Expects the Data in slot 1 and the OctetsStream in slot 2, and pushes back the stream
		// that Data.Marshal returns.
		msg_class.kb_kill_npc_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_kill_npc_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_kill_npc_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_kill_npc_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Same slot layout as Marshal; the stream returned by Data.Unmarshal is pushed back to the
		// caller.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Unlike the __tostring callback, this entry requires exactly one argument, and that
		// argument must be a Data.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kb_kill_npc_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_kill_npc_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
