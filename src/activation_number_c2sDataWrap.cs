/*
 * Exposes msg_class.activation_number_c2s.Data to Lua: each callback takes its inputs from the Lua
 * stack and pushes its results back. Register hands the regs and fields tables to
 * LuaScriptMgr.RegisterLib under the name msg_class.activation_number_c2s_Data, so it must run
 * before scripts can construct the payload or read its fields. The msgid field is numeric, while
 * playerid and number are strings read with GetString and pushed as strings. All field accessors
 * resolve the target from slot 1 and raise a Lua error when it is missing.
 */
using System;
using LuaInterface;

public class activation_number_c2sDataWrap
{    
	/// <summary>
	/// Method names visible to Lua; "__tostring" serves as the metamethod behind Lua's tostring.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", new LuaCSFunction(Marshal)),
		new LuaMethod("Unmarshal", new LuaCSFunction(Unmarshal)),
		new LuaMethod("ToString", new LuaCSFunction(ToString)),
		new LuaMethod("New", _Createactivation_number_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// Indexing a field in Lua calls the first delegate of its entry, and assignment calls the
	/// second.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("playerid", get_playerid, set_playerid),
		new LuaField("number", get_number, set_number),
	};

	/// <summary>
	/// The attribute lets native Lua invoke this static method under Mono AOT; the int returned
	/// counts the values pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createactivation_number_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		// Unlike the numeric-only payloads, the non-default constructor takes two strings, so the
		// accepted counts are zero and two; one or three arguments raise an error.
		if (count == 0)
		{
			msg_class.activation_number_c2s.Data obj = new msg_class.activation_number_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// Order matters: slot 1 becomes playerid and slot 2 becomes number, matching the
			// constructor's parameter order.
			string _playerid = LuaScriptMgr.GetString(L, 1);
			string _number = LuaScriptMgr.GetString(L, 2);
			msg_class.activation_number_c2s.Data obj = new msg_class.activation_number_c2s.Data(_playerid, _number);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: activation_number_c2s.Data.New");
			return 0;
		}
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
    {
        LuaScriptMgr.Push(L, typeof(msg_class.activation_number_c2s.Data));
        return 1;
    }

	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.activation_number_c2s_Data", typeof(msg_class.activation_number_c2s.Data), regs, fields, "System.Object");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
	{
		// When slot 1 is not a wrapped object the error text depends on its Lua type: a table gets
		// an unknown-member message, anything else an index-on-nil message.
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

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerid on a nil value");
			}
		}

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		// playerid is a string, so it is pushed with the plain Push overload rather than
		// PushObject.
		LuaScriptMgr.Push(L, obj.playerid);
		return 1;
	}    
    
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_number(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name number");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
			}
		}

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.number);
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

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		// The cast truncates the Lua double toward zero, so assigning 4.8 stores msgid 4.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}    

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerid on a nil value");
			}
		}

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		// Slot 3 carries the assigned value because Lua passes object, key and value to the
		// setter.
		obj.playerid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}    

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_number(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name number");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index number on a nil value");
			}
		}

		msg_class.activation_number_c2s.Data obj = (msg_class.activation_number_c2s.Data)o;
		obj.number = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if(o != null)
		{
			LuaScriptMgr.Push(L, o.ToString());
		}
		else
		{
			// A fixed label is returned when slot 1 does not resolve, so tostring on it still
			// yields text.
			LuaScriptMgr.Push(L, "Table: msg_class.activation_number_c2s_Data");
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		// Method-call syntax obj:Marshal(stream) puts the payload in slot 1 and the stream in slot
		// 2, hence two arguments.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.activation_number_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.activation_number_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// What reaches Lua is the stream returned by the payload's Marshal.
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.activation_number_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.activation_number_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The call runs on the instance from slot 1, and the stream it returns is pushed back just
		// as in Marshal.
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		// This method requires exactly one argument and converts it with GetNetObject, unlike the
		// __tostring handler.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.activation_number_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.activation_number_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
