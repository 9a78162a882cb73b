/*
 * Binds msg_class.get_whole_chapter_c2s.Data to Lua in the same pattern as get_rank_c2sDataWrap,
 * with three fields instead of six. Register passes regs and fields to LuaScriptMgr.RegisterLib as
 * msg_class.get_whole_chapter_c2s_Data, and Lua then reaches the callbacks through those tables.
 * Each callback works on the Lua stack at L and returns its pushed result count. Getters and
 * setters first check that slot 1 resolves to a .NET object.
 */
using System;
using LuaInterface;

public class get_whole_chapter_c2sDataWrap
{
	/// <summary>
	/// Marshal, Unmarshal and ToString take the object as their first argument, while New does not.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Marshal", Marshal),
		new LuaMethod("Unmarshal", Unmarshal),
		new LuaMethod("ToString", ToString),
		new LuaMethod("New", _Createget_whole_chapter_c2sData),
		new LuaMethod("GetClassType", GetClassType),
		new LuaMethod("__tostring", Lua_ToString),
	};

	/// <summary>
	/// The name strings here are what Lua code indexes; each maps to its getter and setter below.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("msgid", get_msgid, set_msgid),
		new LuaField("auth", get_auth, set_auth),
		new LuaField("chaptertype", get_chaptertype, set_chaptertype),
	};
	
	/// <summary>
	/// Accepts only zero or one argument. A single argument is cast to byte and passed to the
	/// one-parameter constructor, so New(5.6) passes 5. Two or more arguments raise a Lua error.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createget_whole_chapter_c2sData(IntPtr L)
	{
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{	
			msg_class.get_whole_chapter_c2s.Data obj = new msg_class.get_whole_chapter_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);			
			return 1;
		}
		else if (count == 1)
		{
			byte arg0 = (byte)LuaScriptMgr.GetNumber(L, 1);
			msg_class.get_whole_chapter_c2s.Data obj = new msg_class.get_whole_chapter_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);			
			return 1;
		}
		else
		{
			LuaDLL.luaL_error(L, "invalid arguments to method: get_whole_chapter_c2s.Data.New");
		}		

		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.get_whole_chapter_c2s.Data));
		return 1;
	}
	
	public static void Register(IntPtr L)
	{
		// Until this runs on a state, the Lua name msg_class.get_whole_chapter_c2s_Data is not
		// bound.
		LuaScriptMgr.RegisterLib(L, "msg_class.get_whole_chapter_c2s_Data", typeof(msg_class.get_whole_chapter_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// A null result from slot 1 is reported in one of two ways: a plain Lua table gives an
	/// unknown-member error, and any other value gives a nil-index error. Every accessor below
	/// opens with the same check.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L)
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
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		LuaScriptMgr.Push(L, self.msgid);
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
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		// auth is an object, so it is pushed with PushObject rather than as a number.
		LuaScriptMgr.PushObject(L, self.auth);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chaptertype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaptertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaptertype on a nil value");
			}			
		}
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		LuaScriptMgr.Push(L, self.chaptertype);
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
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		// New values come from slot 3. The double is truncated toward zero into UInt16, so 300.5
		// stores 300.
		self.msgid = (UInt16)LuaScriptMgr.GetNumber(L, 3);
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
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		self.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chaptertype(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaptertype");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaptertype on a nil value");
			}			
		}
		
		msg_class.get_whole_chapter_c2s.Data self = (msg_class.get_whole_chapter_c2s.Data)o;
		// chaptertype is a byte, so Lua numbers need to stay within 0 to 255; a value like 4.9 is
		// stored as 4.
		self.chaptertype = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}	
	
	/// <summary>
	/// Serves __tostring and falls back to a fixed label for any value that isn't a wrapped object.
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
			LuaScriptMgr.Push(L, "Table: msg_class.get_whole_chapter_c2s_Data");
		}

		return 1;
	}
	
	/// <summary>
	/// Requires exactly two arguments, the Data and an OctetsStream. It passes the stream to
	/// Data.Marshal and pushes the stream that call returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_whole_chapter_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_whole_chapter_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Marshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	/// <summary>
	/// Uses the same argument checks as Marshal but calls Data.Unmarshal instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_whole_chapter_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_whole_chapter_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Unmarshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_whole_chapter_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.get_whole_chapter_c2s.Data>(L, 1);
		string o = arg0.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}	
}
