/*
 * Binds msg_class.kb_cage_damage_c2s.Data to Lua with the same pattern. Register publishes regs
 * and fields under a Lua name, and each static callback then moves values between the Lua stack
 * and one Data object. Field accessors find the object in slot 1 and raise a Lua error when it is
 * missing, before touching cageid, hp, msgid or auth. Marshal and Unmarshal pass an OctetsStream
 * to the Data object and hand the returned stream back to Lua.
 */
using System;
using UnityEngine;
using LuaInterface;

public class kb_cage_damage_c2sDataWrap
{
	/// <summary>
	/// "New" routes to _Createkb_cage_damage_c2sData and "__tostring" to Lua_ToString; the other
	/// names match the callbacks they call.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createkb_cage_damage_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Four properties, each backed by a getter and setter pair; reading or writing one of these
	/// names in Lua runs the matching callback.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("cageid", get_cageid, set_cageid),
		new LuaField("hp", get_hp, set_hp),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createkb_cage_damage_c2sData(IntPtr L)
	{
		// Only zero or two arguments are accepted. Two arguments become a UInt32 then a UInt16, so
		// New(12, 300) yields Data(12, 300), while New(1) or New(1, 2, 3) raises a Lua error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.kb_cage_damage_c2s.Data obj = new msg_class.kb_cage_damage_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			System.UInt32 arg0 = (System.UInt32)LuaScriptMgr.GetNumber(L, 1);
			// The cast truncates fractions toward zero, so 300.7 becomes 300; values above 65535
			// are outside the UInt16 range.
			System.UInt16 arg1 = (System.UInt16)LuaScriptMgr.GetNumber(L, 2);
			msg_class.kb_cage_damage_c2s.Data obj = new msg_class.kb_cage_damage_c2s.Data(arg0, arg1);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error rather than returning, so the final return 0 exists
			// for the compiler.
			LuaDLL.luaL_error(L, "invalid arguments to method: kb_cage_damage_c2s.Data.New");
		}

		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.kb_cage_damage_c2s.Data));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The dot in the nested type name becomes an underscore in the published Lua name.
		LuaScriptMgr.RegisterLib(L, "msg_class.kb_cage_damage_c2s_Data", typeof(msg_class.kb_cage_damage_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// This check must run before the cast, which needs a real object. A table in slot 1 is
		// reported as an unknown member, and any other value as a nil index.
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

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		LuaScriptMgr.Push(L, self.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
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

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		// auth is pushed with PushObject because it is an object, whereas cageid, hp and msgid are
		// numbers sent through Push.
		LuaScriptMgr.PushObject(L, self.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_cageid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cageid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cageid on a nil value");
			}
		}

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		LuaScriptMgr.Push(L, self.cageid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hp on a nil value");
			}
		}

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		LuaScriptMgr.Push(L, self.hp);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L)
	{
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

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		self.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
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

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		self.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_cageid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name cageid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index cageid on a nil value");
			}
		}

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		// The value comes from slot 3, not slot 2, and the cast keeps only the integral part, so
		// 42.6 is stored as 42. Setters push nothing and return 0.
		self.cageid = (System.UInt32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_hp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hp on a nil value");
			}
		}

		msg_class.kb_cage_damage_c2s.Data self = (msg_class.kb_cage_damage_c2s.Data)o;
		// hp narrows to UInt16, so valid inputs run from 0 to 65535, a smaller range than cageid's
		// UInt32.
		self.hp = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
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
			// Fallback text for __tostring when slot 1 holds no C# object, so Lua still receives a
			// string.
			LuaScriptMgr.Push(L, "Table: msg_class.kb_cage_damage_c2s_Data");
		}

        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Both arguments are required: Data.Marshal is called with the stream from slot 2, and the
		// stream it returns is pushed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_cage_damage_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_cage_damage_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.kb_cage_damage_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_cage_damage_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Same shape as Marshal, but it calls Unmarshal and pushes the stream that call returns.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// Requires exactly one argument and, unlike Lua_ToString, has no fallback string.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.kb_cage_damage_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.kb_cage_damage_c2s.Data>(L, 1);
		string str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
