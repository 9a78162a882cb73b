/// <summary>
/// Exposes msg_class.buy_mallitem_c2s.Data to Lua scripts through the LuaInterface binding.
/// Register hands the regs method table and the fields accessor table to LuaScriptMgr.RegisterLib
/// under the name msg_class.buy_mallitem_c2s_Data. Each callback reads its arguments from the Lua
/// stack of state L, does one operation on the C# object and returns the number of results it
/// pushed. The field getters and setters share CheckTarget, which raises a Lua error when stack
/// slot 1 holds no wrapped object, before they cast it to Data. Register must be called on a state
/// before scripts can use New or the fields.
/// </summary>
public class buy_mallitem_c2sDataWrap
{
	/// <summary>
	/// Script-visible method names mapped to the callbacks below; New maps to the constructor
	/// wrapper, and __tostring maps to Lua_ToString, so Lua's tostring on an instance goes through
	/// that callback.
	/// </summary>
	static public LuaInterface.LuaMethod[] regs = new LuaInterface.LuaMethod[]
	{
		new LuaInterface.LuaMethod("Marshal", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.Marshal)),
		new LuaInterface.LuaMethod("Unmarshal", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.Unmarshal)),
		new LuaInterface.LuaMethod("ToString", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.ToString)),
		new LuaInterface.LuaMethod("New", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap._Createbuy_mallitem_c2sData)),
		new LuaInterface.LuaMethod("GetClassType", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.GetClassType)),
		new LuaInterface.LuaMethod("__tostring", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.Lua_ToString)),
	};

	/// <summary>
	/// One getter and one setter per exposed member, six in all; the string is the name scripts
	/// index, so changing it changes the script API even though the C# member stays the same.
	/// </summary>
	static LuaInterface.LuaField[] fields = new LuaInterface.LuaField[]
	{
		new LuaInterface.LuaField("msgid", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_msgid), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_msgid)),
		new LuaInterface.LuaField("auth", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_auth), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_auth)),
		new LuaInterface.LuaField("mallid", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_mallid), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_mallid)),
		new LuaInterface.LuaField("num", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_num), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_num)),
		new LuaInterface.LuaField("type", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_type), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_type)),
		new LuaInterface.LuaField("mallactid", new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.get_mallactid), new LuaInterface.LuaCSFunction(buy_mallitem_c2sDataWrap.set_mallactid)),
	};

	/// <summary>
	/// Constructor for scripts, chosen by the argument count from lua_gettop: zero arguments build
	/// a default Data, four build it from numbers in slots 1 to 4, and any other count, such as 2,
	/// raises a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _Createbuy_mallitem_c2sData(System.IntPtr L)
	{
		int count = LuaInterface.LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			msg_class.buy_mallitem_c2s.Data obj = new msg_class.buy_mallitem_c2s.Data();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else if (count == 4)
		{
			// Arguments are converted by position: slots 1, 2 and 4 become UInt16 and slot 3
			// becomes Byte, matching the four-parameter constructor, so scripts must pass them in
			// that order.
			System.UInt16 arg0 = (System.UInt16)LuaScriptMgr.GetNumber(L, 1);
			System.UInt16 arg1 = (System.UInt16)LuaScriptMgr.GetNumber(L, 2);
			System.Byte arg2 = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
			System.UInt16 arg3 = (System.UInt16)LuaScriptMgr.GetNumber(L, 4);
			msg_class.buy_mallitem_c2s.Data obj = new msg_class.buy_mallitem_c2s.Data(arg0, arg1, arg2, arg3);
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			LuaInterface.LuaDLL.luaL_error(L, "invalid arguments to method: buy_mallitem_c2s.Data.New");
		}

		// Reached only if luaL_error returns; 0 tells Lua that nothing was pushed.
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetClassType(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(msg_class.buy_mallitem_c2s.Data));
		return 1;
	}

	/// <summary>
	/// The Lua name joins the nested Data type with an underscore instead of a dot, and
	/// System.Object is given as the base name.
	/// </summary>
	public static void Register(System.IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "msg_class.buy_mallitem_c2s_Data", typeof(msg_class.buy_mallitem_c2s.Data), regs, fields, "System.Object");
	}

	/// <summary>
	/// Does nothing when o is non-null; otherwise raises a Lua error whose text depends on slot 1:
	/// a table there gets the unknown member message, and anything else, nil included, gets the
	/// index-on-nil message naming the member.
	/// </summary>
	static void CheckTarget(System.IntPtr L, object o, string name)
	{
		if (o == null)
		{
			LuaInterface.LuaTypes types = LuaInterface.LuaDLL.lua_type(L, 1);

			if (types == LuaInterface.LuaTypes.LUA_TTABLE)
			{
				LuaInterface.LuaDLL.luaL_error(L, "unknown member name " + name);
			}
			else
			{
				LuaInterface.LuaDLL.luaL_error(L, "attempt to index " + name + " on a nil value");
			}
		}
	}

	/// <summary>
	/// Getters share one shape: fetch the wrapped object from slot 1, check it, cast it to Data and
	/// push the member value as the single result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_msgid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "msgid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.msgid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "auth");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		// auth is pushed with PushObject, as an object reference, while the numeric members go
		// through Push.
		LuaScriptMgr.PushObject(L, obj.auth);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mallid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "mallid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.mallid);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_num(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "num");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.num);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "type");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.type);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mallactid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "mallactid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		LuaScriptMgr.Push(L, obj.mallactid);
		return 1;
	}

	/// <summary>
	/// Setters take the target from slot 1 and the new value from slot 3, leave slot 2 unread, and
	/// return 0 because they push nothing.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_msgid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "msgid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		obj.msgid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_auth(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "auth");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		// Unlike the numeric setters, auth is read as an http_auth object through GetNetObject
		// rather than converted from a number.
		obj.auth = LuaScriptMgr.GetNetObject<msg_class.http_auth>(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mallid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "mallid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		obj.mallid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_num(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "num");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		obj.num = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_type(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "type");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		// type is narrowed to Byte, while the other numeric members here are UInt16.
		obj.type = (System.Byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mallactid(System.IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		CheckTarget(L, o, "mallactid");
		msg_class.buy_mallitem_c2s.Data obj = (msg_class.buy_mallitem_c2s.Data)o;
		obj.mallactid = (System.UInt16)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Backs __tostring: a wrapped object in slot 1 yields its ToString text, and with no object
	/// there the fixed string naming the registered library is pushed instead, so both paths return
	/// one result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);

		if (obj != null)
		{
			LuaScriptMgr.Push(L, obj.ToString());
		}
		else
		{
			LuaScriptMgr.Push(L, "Table: msg_class.buy_mallitem_c2s_Data");
		}

		return 1;
	}

	/// <summary>
	/// Requires exactly two arguments, the Data object and an OctetsStream, calls Marshal on the
	/// object with that stream and pushes the stream it returns.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Marshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.buy_mallitem_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_mallitem_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Marshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Same argument contract as Marshal, but calls Unmarshal on the object with the stream; the
	/// stream it returns is pushed as the result.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Unmarshal(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		msg_class.buy_mallitem_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_mallitem_c2s.Data>(L, 1);
		OctetsStream arg0 = LuaScriptMgr.GetNetObject<OctetsStream>(L, 2);
		OctetsStream o = obj.Unmarshal(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Method form of ToString that requires exactly one argument; unlike Lua_ToString it has no
	/// branch with fallback text for a missing object.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int ToString(System.IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		msg_class.buy_mallitem_c2s.Data obj = LuaScriptMgr.GetNetObject<msg_class.buy_mallitem_c2s.Data>(L, 1);
		string o = obj.ToString();
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
