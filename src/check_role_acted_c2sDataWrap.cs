/*
 * Exposes msg_class.check_role_acted_c2s.Data to Lua with the same pattern as the other wrapper:
 * Register binds the regs functions and the fields accessors under one library name, and each
 * callback moves values between the Lua stack and a Data object. The type has two Lua-visible
 * members, a numeric msgid and a string playerid. Accessors raise a Lua error when slot 1 does not
 * resolve to an object.
 */
using System;
using LuaInterface;

public class check_role_acted_c2sDataWrap {
   public check_role_acted_c2sDataWrap() {}
   public static LuaMethod[] regs = new LuaMethod[]{
   	new LuaMethod("Marshal", Marshal), 
   	new LuaMethod("Unmarshal", Unmarshal), 
   	new LuaMethod("ToString", ToString), 
   	new LuaMethod("New", _Createcheck_role_acted_c2sData), 
   	new LuaMethod("GetClassType", GetClassType), 
   	new LuaMethod("__tostring", Lua_ToString),
   };

   /// <summary>
   /// Getter and setter pairs for the two members; playerid is handled as a string in both
   /// directions.
   /// </summary>
   private static LuaField[] fields = new LuaField[]{
   	new LuaField("msgid", get_msgid, set_msgid), 
   	new LuaField("playerid", get_playerid, set_playerid), 
   };

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createcheck_role_acted_c2sData(IntPtr L) {
		// Argument count picks the overload: 0 builds a default Data, 1 passes slot 1 as a string
		// to Data(string); any other count, e.g. New("a", "b"), raises the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0) {
			msg_class.check_role_acted_c2s.Data obj = new msg_class.check_role_acted_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}else if (count == 1){
			string arg0 = LuaScriptMgr.GetString(L, 1);
			msg_class.check_role_acted_c2s.Data obj = new msg_class.check_role_acted_c2s.Data(arg0);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		
		LuaDLL.luaL_error(L, "invalid arguments to method: check_role_acted_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L) {
		LuaScriptMgr.Push(L, typeof(msg_class.check_role_acted_c2s.Data));
		return 1;
	}
	
	public static void Register(IntPtr L) {
		// Registers the library as msg_class.check_role_acted_c2s_Data; scripts can use the
		// functions and fields only after this has run on their state.
		LuaScriptMgr.RegisterLib(L, "msg_class.check_role_acted_c2s_Data", typeof(msg_class.check_role_acted_c2s.Data), regs, fields, "System.Object");
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(IntPtr L) {
		// A null slot-1 object is reported as an unknown member when slot 1 is a plain table, and
		// as indexing nil otherwise; the other accessors repeat this check.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name msgid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		
		msg_class.check_role_acted_c2s.Data obj = (msg_class.check_role_acted_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_playerid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name playerid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index playerid on a nil value");
			}
		}
		
		msg_class.check_role_acted_c2s.Data obj = (msg_class.check_role_acted_c2s.Data)o;

		LuaScriptMgr.Push(L, obj.playerid);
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
		
		msg_class.check_role_acted_c2s.Data obj = (msg_class.check_role_acted_c2s.Data)o;

		// The new value sits in slot 3 and is truncated to ushort, so 12.5 stores 12.
		obj.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_playerid(IntPtr L) {
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (o == null) {
			LuaTypes t = LuaDLL.lua_type(L, 1);
			
			if (t == LuaTypes.LUA_TTABLE) {				
				LuaDLL.luaL_error(L, "unknown member name playerid");
			} else {
				LuaDLL.luaL_error(L, "attempt to index playerid on a nil value");
			}
		}
		
		msg_class.check_role_acted_c2s.Data obj = (msg_class.check_role_acted_c2s.Data)o;

		obj.playerid = LuaScriptMgr.GetString(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null) {
			LuaScriptMgr.Push(L, obj.ToString());
		} else {
			// Used when slot 1 does not resolve to an object: a fixed label naming the library is
			// pushed.
			LuaScriptMgr.Push(L, "Table: msg_class.check_role_acted_c2s_Data");
		}

		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(IntPtr L) {
		// Requires exactly the Data and an OctetsStream, in that order, and pushes the stream
		// Data.Marshal returns; Unmarshal below follows the same shape.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.check_role_acted_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.check_role_acted_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Marshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.check_role_acted_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.check_role_acted_c2s.Data>(L, 1);
		OctetsStream arg1 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = arg0.Unmarshal(arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ToString(IntPtr L) {
		// Needs exactly one argument and, unlike __tostring, has no fallback label when slot 1 is
		// not a Data.
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.check_role_acted_c2s.Data arg0 = LuaScriptMgr.GetNetObject<msg_class.check_role_acted_c2s.Data>(L, 1);
		string o = arg0.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
