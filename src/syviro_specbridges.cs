/*
 * Exposes three message Data types, nested in role_house_shop_c2s, role_join_game_c2s and
 * role_login_c2s, to Lua scripts through LuaInterface and LuaScriptMgr. Each wrapper class follows
 * the same pattern: Register passes a Lua library name, the method table regs and the field table
 * fields to LuaScriptMgr.RegisterLib, and Lua calls then reach static callbacks that receive the
 * Lua state pointer. New picks a Data constructor by argument count, and each getter or setter
 * first checks that stack slot 1 holds a wrapped object. Marshal and Unmarshal hand an
 * OctetsStream to the object's own serialization methods. Register has to run on a Lua state
 * before any of these names can be used from that state.
 */
using LuaInterface;

/// <summary>
/// Binds role_house_shop_c2s.Data, whose Lua-visible fields are msgid, auth and zsid, and whose New
/// accepts either no arguments or a single zsid.
/// </summary>
public class role_house_shop_c2sDataWrap {
	public role_house_shop_c2sDataWrap() {
	}

	/// <summary>
	/// Maps each Lua-visible name to a static callback: "New" goes to the argument-count
	/// dispatcher, and "__tostring" is the metamethod that Lua uses when it converts the object to
	/// a string.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[] {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createrole_house_shop_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString)
	};

	/// <summary>
	/// Each entry pairs a Lua field name with its getter and setter, so adding a field to Data
	/// needs a new entry here plus both callbacks.
	/// </summary>
	private static LuaField[] fields = new LuaField[] {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("zsid", get_zsid, set_zsid),
	};

	/// <summary>
	/// The attribute lets this static method be passed to native Lua as a callback in ahead-of-time
	/// builds. A callback returns the number of values it left on the Lua stack.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createrole_house_shop_c2sData(System.IntPtr L) {
		// lua_gettop returns how many arguments Lua passed, and that count alone chooses the
		// constructor, whatever the argument types are.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.role_house_shop_c2s.Data obj = new msg_class.role_house_shop_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 1)
		{
			// The Lua number is converted to uint by truncation, so New(42.9) builds Data(42). In
			// unchecked C#, a negative or oversized number gives no defined result.
			uint zsid = (uint)LuaScriptMgr.GetNumber(L, 1);
			msg_class.role_house_shop_c2s.Data obj = new msg_class.role_house_shop_c2s.Data(zsid);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any other argument count, such as New(1, 2), raises a Lua error naming the method
		// instead of building an object.
		LuaDLL.luaL_error(L, "invalid arguments to method: role_house_shop_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type of the wrapped class, so that Lua code can pass it wherever a
		// type is expected.
		LuaScriptMgr.Push(L, typeof(msg_class.role_house_shop_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		// The first string is the global name Lua code uses, and "System.Object" is given as the
		// base type in the registered hierarchy.
		LuaScriptMgr.RegisterLib(L, "msg_class.role_house_shop_c2s_Data", typeof(msg_class.role_house_shop_c2s.Data), regs, fields, "System.Object");
	}

    /// <summary>
    /// Get the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(System.IntPtr L) {
		// Slot 1 holds the value being indexed. GetLuaObject yields null when that value is not a
		// wrapped C# object.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		// A null result is split into two error messages: a plain Lua table gets "unknown member
		// name", and anything else, such as nil, gets "attempt to index".
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		// msgid is pushed with Push, so Lua receives a plain number rather than a wrapped
		// reference.
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		// auth is a class-typed value, so PushObject hands Lua a wrapped reference to the same
		// http_auth instance, and changes made through it act on that instance.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_zsid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name zsid");
			else
				LuaDLL.luaL_error(L, "attempt to index zsid on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.zsid);
		return 1;
	}

    /// <summary>
    /// Set the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		// The new value is read from slot 3, after the target object in slot 1 and the field name
		// in slot 2. The cast to UInt16 truncates, so 7.8 stores 7, and values outside 0 to 65535
		// give no defined result.
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		// GetNetObject converts the Lua value in slot 3 to http_auth, and that value replaces the
		// whole auth member.
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_zsid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name zsid");
			else
				LuaDLL.luaL_error(L, "attempt to index zsid on a nil value");
		}

		msg_class.role_house_shop_c2s.Data o = (msg_class.role_house_shop_c2s.Data)obj;
		// As in New, a fractional number is truncated before it is stored, so 300.5 becomes zsid
		// 300.
		o.zsid = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// A getter error is not raised here: when slot 1 is not a wrapped object, for example the
		// class table itself, a fixed label is returned instead.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            // This fallback text is only a label, and it comes from no instance.
            LuaScriptMgr.Push(L, "Table: msg_class.role_house_shop_c2s_Data");
        }

		return 1;
	}

	#region net msg pack
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		// CheckArgsCount enforces exactly two arguments: the message object first and the stream
		// second.
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_house_shop_c2s.Data obj = (msg_class.role_house_shop_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_house_shop_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Serialization is done by Data.Marshal itself. The stream that call returns is pushed
		// back to Lua, which allows calls to be chained.
		OctetsStream os = obj.Marshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_house_shop_c2s.Data obj = (msg_class.role_house_shop_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_house_shop_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal fills obj from the stream, so obj must already exist, for example from New()
		// with no arguments, before it is called.
		OctetsStream os = obj.Unmarshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(System.IntPtr L)
    {
        // This is the explicit ToString method; unlike Lua_ToString, it requires a Data argument
        // and has no fallback label.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.role_house_shop_c2s.Data obj = (msg_class.role_house_shop_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_house_shop_c2s.Data>(L, 1);
        string os = obj.ToString();
        LuaScriptMgr.Push(L, os);
        return 1;
    }
	#endregion
}

/// <summary>
/// Binds role_join_game_c2s.Data, which has only the msgid and auth fields.
/// </summary>
public class role_join_game_c2sDataWrap {
	public role_join_game_c2sDataWrap() {
	}

	public static LuaMethod[] regs = new LuaMethod[] {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createrole_join_game_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString)
	};

	private static LuaField[] fields = new LuaField[] {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createrole_join_game_c2sData(System.IntPtr L) {
		// Only a zero-argument call is accepted. Fields must then be set one by one through the
		// setters, for example obj.auth = a.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.role_join_game_c2s.Data obj = new msg_class.role_join_game_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// Any argument at all, even New(nil), is counted and therefore raises this error.
		LuaDLL.luaL_error(L, "invalid arguments to method: role_join_game_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.role_join_game_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		// The registered global name uses an underscore before Data, unlike the dotted form in the
		// error text.
		LuaScriptMgr.RegisterLib(L, "msg_class.role_join_game_c2s_Data", typeof(msg_class.role_join_game_c2s.Data), regs, fields, "System.Object");
	}

    /// <summary>
    /// Get the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_join_game_c2s.Data o = (msg_class.role_join_game_c2s.Data)obj;
		// The getter and setter for msgid follow the same numeric rules as the house-shop wrapper:
		// Push on read, and truncation to UInt16 on write.
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_join_game_c2s.Data o = (msg_class.role_join_game_c2s.Data)obj;
		// Pushes the shared http_auth reference, so field edits made in Lua reach this message's
		// auth object.
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

    /// <summary>
    /// Set the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_join_game_c2s.Data o = (msg_class.role_join_game_c2s.Data)obj;
		// Slot 3 holds the assigned value; for example, a Lua assignment of 5.9 stores 5.
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_join_game_c2s.Data o = (msg_class.role_join_game_c2s.Data)obj;
		// Replaces the auth reference with the object converted from slot 3.
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            // The fallback label is used when slot 1 is not a wrapped instance.
            LuaScriptMgr.Push(L, "Table: msg_class.role_join_game_c2s_Data");
        }

		return 1;
	}

	#region net msg pack
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_join_game_c2s.Data obj = (msg_class.role_join_game_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_join_game_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// The stream returned by Data.Marshal is pushed back as the single result.
		OctetsStream os = obj.Marshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_join_game_c2s.Data obj = (msg_class.role_join_game_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_join_game_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Reads into an existing object taken from slot 1; a new object is not created.
		OctetsStream os = obj.Unmarshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(System.IntPtr L)
    {
        LuaScriptMgr.CheckArgsCount(L, 1);
        // Converts slot 1 to Data, calls its own ToString, and returns the resulting string to
        // Lua.
        msg_class.role_join_game_c2s.Data obj = (msg_class.role_join_game_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_join_game_c2s.Data>(L, 1);
        string os = obj.ToString();
        LuaScriptMgr.Push(L, os);
        return 1;
    }
	#endregion
}

/// <summary>
/// Binds role_login_c2s.Data with four fields (msgid, auth, account and platform), and its New
/// takes either no arguments or two.
/// </summary>
public class role_login_c2sDataWrap {
	public role_login_c2sDataWrap() {
	}

	public static LuaMethod[] regs = new LuaMethod[] {
        new LuaMethod("Marshal", Marshal),
        new LuaMethod("Unmarshal", Unmarshal),
        new LuaMethod("ToString", ToString),
        new LuaMethod("New", _Createrole_login_c2sData),
        new LuaMethod("GetClassType", GetClassType),
        new LuaMethod("__tostring", Lua_ToString)
	};

	/// <summary>
	/// The account and platform entries are extra compared with the other wrappers. The order of
	/// entries does not affect lookup by name.
	/// </summary>
	private static LuaField[] fields = new LuaField[] {
        new LuaField("msgid", get_msgid, set_msgid),
        new LuaField("auth", get_auth, set_auth),
        new LuaField("account", get_account, set_account),
        new LuaField("platform", get_platform, set_platform),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createrole_login_c2sData(System.IntPtr L) {
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.role_login_c2s.Data obj = new msg_class.role_login_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 2)
		{
			// For the two-argument form the order is fixed: slot 1 is read as the account string
			// and slot 2 as the platform list, as in New("name", list).
			string account = LuaScriptMgr.GetString(L, 1);
			// Slot 2 must convert to a List of kv. A Lua table that LuaScriptMgr cannot turn into
			// that list type is not accepted here.
			System.Collections.Generic.List<msg_class.kv> platform = (System.Collections.Generic.List<msg_class.kv>)LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.kv>>(L, 2);
			msg_class.role_login_c2s.Data obj = new msg_class.role_login_c2s.Data(account, platform);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		// A count of 1 or 3, such as New("name"), reaches this error, because only 0 and 2 are
		// handled.
		LuaDLL.luaL_error(L, "invalid arguments to method: role_login_c2s.Data.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.role_login_c2s.Data));
		return 1;
	}

	public static void Register(System.IntPtr L) {
		LuaScriptMgr.RegisterLib(L, "msg_class.role_login_c2s_Data", typeof(msg_class.role_login_c2s.Data), regs, fields, "System.Object");
	}

    /// <summary>
    /// Get the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		LuaScriptMgr.Push(L, o.msgid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		LuaScriptMgr.PushObject(L, o.auth);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_account(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name account");
			else
				LuaDLL.luaL_error(L, "attempt to index account on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		// account is pushed as a Lua string.
		LuaScriptMgr.Push(L, o.account);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_platform(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name platform");
			else
				LuaDLL.luaL_error(L, "attempt to index platform on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		// platform is pushed as a wrapped reference to the list itself, so Lua-side additions
		// change this message's list.
		LuaScriptMgr.PushObject(L, o.platform);
		return 1;
	}

    /// <summary>
    /// Set the member variables
    /// </summary>

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_msgid(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name msgid");
			else
				LuaDLL.luaL_error(L, "attempt to index msgid on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		o.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_auth(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name auth");
			else
				LuaDLL.luaL_error(L, "attempt to index auth on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		o.auth = (msg_class.http_auth)LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_account(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name account");
			else
				LuaDLL.luaL_error(L, "attempt to index account on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		// GetString reads slot 3 as the new account value.
		o.account = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_platform(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			if (types == LuaTypes.LUA_TTABLE)
				LuaDLL.luaL_error(L, "unknown member name platform");
			else
				LuaDLL.luaL_error(L, "attempt to index platform on a nil value");
		}

		msg_class.role_login_c2s.Data o = (msg_class.role_login_c2s.Data)obj;
		// The whole platform list is replaced with the object converted from slot 3; the old list
		// is not merged.
		o.platform = (System.Collections.Generic.List<msg_class.kv>)LuaScriptMgr.GetNetObject<System.Collections.Generic.List<msg_class.kv>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

        if (obj != null)
        {
            LuaScriptMgr.Push(L, obj.ToString());
        }
        else
        {
            // The fallback label is used when no wrapped instance is in slot 1.
            LuaScriptMgr.Push(L, "Table: msg_class.role_login_c2s_Data");
        }

		return 1;
	}

	#region net msg pack
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_login_c2s.Data obj = (msg_class.role_login_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_login_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream os = obj.Marshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}
	
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.role_login_c2s.Data obj = (msg_class.role_login_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_login_c2s.Data>(L, 1);
		OctetsStream binser = (OctetsStream)LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		// Unmarshal reads into the existing object in slot 1 from the stream in slot 2, then
		// returns the stream that Data.Unmarshal gives back.
		OctetsStream os = obj.Unmarshal(binser);
		LuaScriptMgr.PushObject(L, os);
		return 1;
	}

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ToString(System.IntPtr L)
    {
        // Exactly one argument is required, and it must convert to role_login_c2s.Data.
        LuaScriptMgr.CheckArgsCount(L, 1);
        msg_class.role_login_c2s.Data obj = (msg_class.role_login_c2s.Data)LuaScriptMgr.GetNetObject<msg_class.role_login_c2s.Data>(L, 1);
        string os = obj.ToString();
        LuaScriptMgr.Push(L, os);
        return 1;
    }
	#endregion
}
