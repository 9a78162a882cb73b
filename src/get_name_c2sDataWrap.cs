/*
 * Lets Lua scripts create, read, write and serialize msg_class.get_name_c2s.Data objects. Register
 * hands the regs method table and the fields accessor table to LuaScriptMgr.RegisterLib under the
 * name msg_class.get_name_c2s_Data, so it has to run on a Lua state before any script uses that
 * name. Each callback takes the Lua state pointer, reads its arguments from stack positions
 * starting at 1, pushes its results and returns how many values it pushed. Reads and assignments
 * of fields go through the getter and setter pairs in fields, while New, Marshal, Unmarshal and
 * ToString go through regs.
 */
using LuaInterface;

public class get_name_c2sDataWrap {
	public get_name_c2sDataWrap(){
	}
	/// <summary>
	/// Maps each Lua-visible name to a callback; New builds an instance, and __tostring is the
	/// metamethod Lua uses when the object is converted to a string.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]{
		new LuaMethod("Marshal", 
		new LuaInterface.LuaCSFunction(Marshal)), 
		new LuaMethod("Unmarshal", 
		new LuaInterface.LuaCSFunction(Unmarshal)), 
		new LuaMethod("ToString", 
		new LuaInterface.LuaCSFunction(ToString)), 
		new LuaMethod("New", _Createget_name_c2sData), 
		new LuaMethod("GetClassType", GetClassType), 
		new LuaMethod("__tostring", Lua_ToString), 
	};
	/// <summary>
	/// Each entry pairs a field name with the getter run when Lua reads it and the setter run when
	/// Lua assigns it.
	/// </summary>
	private static LuaField[] fields = new LuaField[]{
		new LuaField("msgid", _get_msgid, _set_msgid), 
		new LuaField("auth", _get_auth, _set_auth), 
		new LuaField("type", _get_type, _set_type), 
		new LuaField("roleid", _get_roleid, _set_roleid), 
		new LuaField("rolename", _get_rolename, _set_rolename), 
	};

	/// <summary>
	/// Picks a constructor by argument count alone: zero arguments give a default instance, three
	/// give one built from msgid, roleid and rolename in that order, and any other count raises a
	/// Lua error. The return 0 after the error only runs if luaL_error returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createget_name_c2sData(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);
		if(count == 0){
			msg_class.get_name_c2s.Data   obj = new msg_class.get_name_c2s.Data  ();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if(count == 3){
			// Positions 1, 2 and 3 hold msgid, roleid and rolename, so New(5, 1001, "abc") yields
			// an object with msgid 5, roleid 1001 and rolename "abc".
			int msgid   = (int)LuaScriptMgr.GetNumber(L, 1);
			long roleid   = (long)LuaScriptMgr.GetNumber(L, 2);
			string rolename = LuaScriptMgr.GetString(L, 3);
			msg_class.get_name_c2s.Data   obj = new msg_class.get_name_c2s.Data  (msgid,roleid,rolename);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		LuaDLL.luaL_error(L, "invalid arguments to method: get_name_c2s.Data.New");
		return 0;
	}
	
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L) {
		// Pushes the System.Type of the wrapped class itself, not an instance.
		LuaScriptMgr.Push(L, typeof(msg_class.get_name_c2s.Data  ));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		// The Lua name uses an underscore where the C# type nests Data inside get_name_c2s.
		LuaScriptMgr.RegisterLib(L, "msg_class.get_name_c2s_Data", typeof(msg_class.get_name_c2s.Data  ), regs, fields, "System.Object");
	}

	/// <summary>
	/// Getters are called with the object at position 1 and the field name at position 2. When
	/// position 1 maps to no C# object, a table there is reported as an unknown member and any
	/// other value as indexing nil, each message naming the field. The cast below assumes position
	/// 1 holds this Data type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			}else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		// auth is pushed with PushObject because it holds a msg_class.http_auth reference, while
		// the numeric and string fields use Push.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_type(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name type");
			}else {
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.type);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_roleid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.roleid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _get_rolename(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name rolename");
			}else {
				LuaDLL.luaL_error(L, "attempt to index rolename on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		LuaScriptMgr.Push(L, o.rolename);
		return 1;
	}

	/// <summary>
	/// Setters follow the assignment layout: object at position 1, field name at 2, new value at 3,
	/// hence GetNumber(L, 3). They push nothing, so they return 0. The same null check as the
	/// getters runs first.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name msgid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		// msgid is stored through a ushort cast, so only values from 0 to 65535 keep their value.
		o.msgid = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name auth");
			}else {
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		// Position 3 is read as an http_auth object through GetNetObject rather than as a number
		// or string.
		o.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_type(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name type");
			}else {
				LuaDLL.luaL_error(L, "attempt to index type on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		o.type = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_roleid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name roleid");
			}else {
				LuaDLL.luaL_error(L, "attempt to index roleid on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		o.roleid = (long)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _set_rolename(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		if (obj == null) {
			LuaTypes types = LuaDLL.lua_type(L, 1);
			if (types == LuaTypes.LUA_TTABLE) {
				LuaDLL.luaL_error(L, "unknown member name rolename");
			}else {
				LuaDLL.luaL_error(L, "attempt to index rolename on a nil value");
			}
		}
		msg_class.get_name_c2s.Data   o = (msg_class.get_name_c2s.Data  )obj;
		o.rolename = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Bound to __tostring; when position 1 is not a C# object, such as the class table itself, it
	/// pushes a fixed label instead of raising an error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.get_name_c2s_Data");
		}

		return 1;
	}
	
	/// <summary>
	/// Called as Marshal(obj, stream): exactly two arguments are required, the Data at position 1
	/// and the OctetsStream at position 2. Whatever Data.Marshal returns is pushed back as an
	/// object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_name_c2s.Data   obj = (msg_class.get_name_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_name_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var ret = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// Uses the same argument layout as Marshal, calling Data.Unmarshal on the stream and pushing
	/// its result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.get_name_c2s.Data   obj = (msg_class.get_name_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_name_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		var ret = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, ret);
		return 1;
	}

	/// <summary>
	/// Unlike Lua_ToString, this requires exactly one argument and reads it through GetNetObject,
	/// so it is the form reached as obj:ToString() through regs, where the colon call puts obj at
	/// position 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L) {
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.get_name_c2s.Data   obj = (msg_class.get_name_c2s.Data  )LuaScriptMgr.GetNetObject<msg_class.get_name_c2s.Data>(L, 1);
		var str = obj.ToString();
		LuaScriptMgr.Push(L, str);
		return 1;
	}
}
