/*
 * Exposes msg_class.chat_c2s.Data to Lua through LuaInterface callbacks. Register binds two static
 * tables under one Lua library name: regs holds the static functions (construction, type lookup,
 * marshalling against an OctetsStream, string conversion) and fields holds getter and setter pairs
 * for five Data members. Each callback reads its arguments from the Lua stack L, converts them
 * with LuaScriptMgr, works on the Data object and returns how many values it pushed. Every member
 * accessor opens with the same guard on stack slot 1. No state is kept beyond the two static
 * tables.
 */
using System;
using LuaInterface;

public class chat_c2sDataWrap {
   public chat_c2sDataWrap() {}
   /// <summary>
   /// Lua-visible names mapped to callbacks: "New" reaches the constructor wrapper, and
   /// "__tostring" is the metamethod Lua uses when converting a wrapped object to a string.
   /// </summary>
   public static LuaMethod[] regs = new LuaMethod[]{
   	new LuaMethod("Marshal", Marshal), 
   	new LuaMethod("Unmarshal", Unmarshal), 
   	new LuaMethod("ToString", ToString), 
   	new LuaMethod("New", _Createchat_c2sData), 
   	new LuaMethod("GetClassType", GetClassType), 
   	new LuaMethod("__tostring", Lua_ToString),
   };

   /// <summary>
   /// Each entry pairs a Lua member name with its getter and setter below; each name matches the
   /// Data member it reads and writes.
   /// </summary>
   private static LuaField[] fields = new LuaField[]{
   	new LuaField("msgid", get_msgid, set_msgid), 
   	new LuaField("auth", get_auth, set_auth), 
   	new LuaField("type", get_type, set_type), 
   	new LuaField("torolename", get_torolename, set_torolename), 
   	new LuaField("msginfo", get_msginfo, set_msginfo), 
   };

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createchat_c2sData(IntPtr L) {
		// The overload is chosen by argument count alone: 0 builds a default Data, 3 calls
		// Data(int, string, string) with the arguments in stack order, and any other count, e.g.
		// New(5), falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			msg_class.chat_c2s.Data obj = new msg_class.chat_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}else if (count == 3){
			// Lua numbers arrive as doubles, and the cast truncates toward zero, so 2.9 becomes 2.
			int arg0 = (int)LuaScriptMgr.GetNumber(L, 1);
			string arg1 = LuaScriptMgr.GetString(L, 2);
			string arg2 = LuaScriptMgr.GetString(L, 3);
			msg_class.chat_c2s.Data obj = new msg_class.chat_c2s.Data(arg0,arg1,arg2);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: chat_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.chat_c2s.Data));
		return 1;
	}
	
	public static void Register(IntPtr L) {
		// Lua code reaches regs and fields through the library this call registers, with
		// System.Object given as the base name, so it has to run on a state before scripts use
		// msg_class.chat_c2s_Data.
		LuaScriptMgr.RegisterLib(L, "msg_class.chat_c2s_Data", typeof(msg_class.chat_c2s.Data), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L) {
		// Slot 1 holds the indexed object; a null result gets one of two messages: a plain Lua
		// table is reported as an unknown member, anything else as indexing nil. Every accessor
		// below repeats this guard.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name auth");
			} else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		// auth holds an http_auth object, so it is pushed with PushObject, unlike the number and
		// string members, which go through Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name type");
			} else {
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_torolename(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name torolename");
			} else {
				LuaDLL.luaL_error(L, "attempt to index torolename on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.torolename);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msginfo(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name msginfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msginfo on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.msginfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		// Setters take the new value from slot 3, matching the (object, key, value) order of a Lua
		// assignment; the double is truncated, so 7.8 stores 7.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name auth");
			} else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		// Slot 3 is converted to http_auth with GetNetObject before it is stored.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_type(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name type");
			} else {
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		obj.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_torolename(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name torolename");
			} else {
				LuaDLL.luaL_error(L, "attempt to index torolename on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		obj.torolename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msginfo(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name msginfo");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msginfo on a nil value");
			}
		}
		
		msg_class.chat_c2s.Data obj = (msg_class.chat_c2s.Data)o;

		obj.msginfo = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null) {
			LuaScriptMgr.Push(L, obj.ToString());
		} else {
			// When slot 1 does not resolve to an object, a fixed label naming the Lua library is
			// pushed instead of calling ToString.
			LuaScriptMgr.Push(L, "Table: msg_class.chat_c2s_Data");
		}

		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L) {
		// Takes exactly two arguments, the Data and then an OctetsStream; whatever stream
		// Data.Marshal returns is pushed back to Lua.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.chat_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.chat_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Marshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.chat_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.chat_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Mirrors Marshal with the same argument order, calling Data.Unmarshal and pushing the
		// stream it returns.
		OctetsStream o = arg0.Unmarshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L) {
		// Unlike Lua_ToString, requires exactly one argument and reads a Data from slot 1 with no
		// fallback label.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.chat_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.chat_c2s.Data>(L, 1);
		string o = arg0.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
