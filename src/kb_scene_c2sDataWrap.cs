/*
 * Exposes msg_class.kb_scene_c2s.Data to Lua scripts in the same way as the other message
 * wrappers. Register installs regs and fields under a dotted name. Scripts then create instances
 * with New, access msgid, auth and sceneid through getter and setter callbacks, and serialize with
 * Marshal and Unmarshal over an OctetsStream. Each callback reads its arguments from fixed stack
 * slots and returns the number of values it pushed. Only the static tables persist between calls.
 */
using UnityEngine;
using System;
using LuaInterface;

public class kb_scene_c2sDataWrap
{
	/// <summary>
	/// Scripts call these by the left-hand names; __tostring is the metamethod behind Lua's
	/// tostring.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createkb_scene_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Renaming an entry here changes the field name scripts must use.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("sceneid", get_sceneid, set_sceneid),
	};

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _Createkb_scene_c2sData(IntPtr L)
	{
		// Zero arguments gives a default Data, one argument gives the uint overload, and any other
		// count raises an error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.kb_scene_c2s.Data obj = new msg_class.kb_scene_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The double from Lua is cast to uint with its fraction dropped, so New(7.8) builds
			// Data(7).
			uint arg0 = (uint)LuaScriptMgr.GetNumber(L, 1);
			msg_class.kb_scene_c2s.Data obj = new msg_class.kb_scene_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error does not return normally; the return 0 below only satisfies the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: kb_scene_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.kb_scene_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registers under the dotted name with System.Object as the declared base.
		LuaScriptMgr.RegisterLib(L, "msg_class.kb_scene_c2s_Data", typeof(msg_class.kb_scene_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// When slot 1 is not a wrapped object, a plain table reports an unknown member and
		// anything else reports indexing nil.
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

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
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

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
		// auth is an object, so it is pushed with PushObject instead of Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sceneid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sceneid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index sceneid on a nil value");
			}
		}

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.sceneid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
		// Slot 1 is the target object and slot 3 is the assigned value.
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

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
		// The UInt16 cast drops fractions, so assigning 5.5 stores 5.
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

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
		// Slot 3 is resolved to an http_auth through GetNetObject.
		obj.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sceneid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				 LuaDLL.luaL_error(L, "unknown member name sceneid");
			}
			else
			{
				 LuaDLL.luaL_error(L, "attempt to index sceneid on a nil value");
			}
		}

		msg_class.kb_scene_c2s.Data obj = (msg_class.kb_scene_c2s.Data)o;
		// The UInt32 cast drops fractions, so assigning 1001.9 stores 1001.
		obj.sceneid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int Lua_ToString(IntPtr L)
    {
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o != null)
		{
			// Falls back to the fixed text only when slot 1 does not resolve to an object.
			LuaScriptMgr.Push(L, o.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.kb_scene_c2s_Data");
		}

        return 1;
    }

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Takes the Data from slot 1 and the OctetsStream from slot 2, then pushes the stream that
		// Data.Marshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_scene_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_scene_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		// Same two-slot layout as Marshal, pushing the stream that Data.Unmarshal returns.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_scene_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_scene_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument, which must be a Data, unlike the lenient __tostring
		// callback.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kb_scene_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_scene_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
