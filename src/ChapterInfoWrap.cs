/*
 * Exposes ChapterInfo to Lua scripts by registering a table of callable methods and a table of
 * property accessors under the Lua name "ChapterInfo". Each callback receives the Lua state, reads
 * its arguments from fixed stack slots, calls or assigns on the C# object, pushes any result, and
 * returns how many values it pushed. Property accessors resolve their instance through GetTarget,
 * which raises a Lua error naming the member when slot 1 holds no wrapped object. Register must
 * run against a Lua state before scripts can call ChapterInfo.New or use these members.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;

public class ChapterInfoWrap
{
	/// <summary>
	/// Lua-visible method names paired with their callbacks; "New" is routed to _CreateChapterInfo,
	/// and get_Item/set_Item let scripts use ChapterInfo's bool-keyed indexer.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("get_Item", get_Item),
		new LuaMethod("set_Item", set_Item),
		new LuaMethod("GetLastActiveLevelIndex", GetLastActiveLevelIndex),
		new LuaMethod("SetWardVisble", SetWardVisble),
		new LuaMethod("SetLevelVisble", SetLevelVisble),
		new LuaMethod("ShowOrdinary", ShowOrdinary),
		new LuaMethod("New", _CreateChapterInfo),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry binds a Lua property name to a getter and a setter, so scripts read and write
	/// these ChapterInfo members as plain fields.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("lastCameraPath", get_lastCameraPath, set_lastCameraPath),
		new LuaField("nextCameraPath", get_nextCameraPath, set_nextCameraPath),
		new LuaField("level", get_level, set_level),
		new LuaField("ordinaryWardObject", get_ordinaryWardObject, set_ordinaryWardObject),
		new LuaField("ordinaryActiveWardObject", get_ordinaryActiveWardObject, set_ordinaryActiveWardObject),
		new LuaField("heroWardObject", get_heroWardObject, set_heroWardObject),
		new LuaField("heroActiveWardObject", get_heroActiveWardObject, set_heroActiveWardObject),
		new LuaField("chapterObjece", get_chapterObjece, set_chapterObjece),
		new LuaField("enterChapter", get_enterChapter, set_enterChapter),
		new LuaField("rotObject", get_rotObject, set_rotObject),
		new LuaField("levelPoint", get_levelPoint, set_levelPoint),
		new LuaField("canEnter", get_canEnter, set_canEnter),
		new LuaField("heroCanEnter", get_heroCanEnter, set_heroCanEnter),
		new LuaField("isInsufficient", get_isInsufficient, set_isInsufficient),
		new LuaField("isInsufficient_Hero", get_isInsufficient_Hero, set_isInsufficient_Hero),
		new LuaField("ID", get_ID, set_ID),
		new LuaField("chapterID", get_chapterID, set_chapterID),
		new LuaField("special", get_special, set_special),
		new LuaField("chapterUIposition", get_chapterUIposition, set_chapterUIposition),
		new LuaField("lockObject", get_lockObject, set_lockObject),
	};

	/// <summary>
	/// Backs ChapterInfo.New; the MonoPInvokeCallback attribute lets this static method be handed
	/// to native Lua as a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateChapterInfo(IntPtr L)
	{
		// lua_gettop gives the number of arguments the script passed, since a fresh call frame
		// holds only those.
		int count = LuaDLL.lua_gettop(L);

		// Only the parameterless constructor is supported, so New() returns one new instance and
		// New(x) with any argument count above zero falls through to the error.
		if (count == 0)
		{
			ChapterInfo obj = new ChapterInfo();
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}

		LuaDLL.luaL_error(L, "invalid arguments to method: ChapterInfo.New");
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type of ChapterInfo so scripts can compare or pass the C# type itself.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ChapterInfo));
		return 1;
	}

	/// <summary>
	/// Creates the "ChapterInfo" library in the given state with both member tables, declaring
	/// System.Object as the base type for member lookup.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "ChapterInfo", typeof(ChapterInfo), regs, fields, "System.Object");
	}

	/// <summary>
	/// Shared by every property getter and setter to fetch the instance at stack slot 1; member is
	/// used only to build the error text.
	/// </summary>
	static ChapterInfo GetTarget(IntPtr L, string member)
	{
		// A null result means slot 1 holds no mapped C# object, which happens both for a plain Lua
		// table and for nil.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);

			// A table in slot 1 means the script looked up a name on a Lua table rather than a
			// wrapped instance, so the message reports an unknown member instead of a nil access.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + member);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + member + " on a nil value");
			}
		}

		// When o is some other wrapped type, this cast throws InvalidCastException rather than a
		// Lua error.
		return (ChapterInfo)o;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lastCameraPath(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "lastCameraPath");
		// The cast to UnityEngine.Object selects the Push overload for Unity objects; the same
		// pattern is used for every GameObject and component member below.
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.lastCameraPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_nextCameraPath(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "nextCameraPath");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.nextCameraPath);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_level(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "level");
		// level is a List<LevelInfo>, so it goes through PushObject as a reference that scripts
		// index through its own wrapper.
		LuaScriptMgr.PushObject(L, obj.level);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ordinaryWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ordinaryWardObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ordinaryWardObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ordinaryActiveWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ordinaryActiveWardObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.ordinaryActiveWardObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroWardObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.heroWardObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroActiveWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroActiveWardObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.heroActiveWardObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chapterObjece(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterObjece");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.chapterObjece);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_enterChapter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "enterChapter");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.enterChapter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_rotObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "rotObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.rotObject);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelPoint(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "levelPoint");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.levelPoint);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_canEnter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "canEnter");
		// Bool, int and other primitive members use the typed Push overloads, so scripts receive
		// native Lua booleans and numbers.
		LuaScriptMgr.Push(L, obj.canEnter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroCanEnter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroCanEnter");
		LuaScriptMgr.Push(L, obj.heroCanEnter);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isInsufficient(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "isInsufficient");
		LuaScriptMgr.Push(L, obj.isInsufficient);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isInsufficient_Hero(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "isInsufficient_Hero");
		LuaScriptMgr.Push(L, obj.isInsufficient_Hero);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ID");
		LuaScriptMgr.Push(L, obj.ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chapterID(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterID");
		LuaScriptMgr.Push(L, obj.chapterID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_special(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "special");
		LuaScriptMgr.Push(L, obj.special);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chapterUIposition(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterUIposition");
		// chapterUIposition is a Vector3 struct, so PushValue hands Lua a copy; changing its x, y
		// or z in Lua does not alter the field until it is assigned back through
		// set_chapterUIposition.
		LuaScriptMgr.PushValue(L, obj.chapterUIposition);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lockObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "lockObject");
		LuaScriptMgr.Push(L, (UnityEngine.Object)obj.lockObject);
		return 1;
	}

	/// <summary>
	/// Setters follow the __newindex calling order (instance, key, value), so the new value is
	/// always read from slot 3 while slot 2 holds the member name.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lastCameraPath(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "lastCameraPath");
		// GetNetObject converts slot 3 to the requested C# type; every GameObject, component and
		// list setter below relies on the same conversion.
		obj.lastCameraPath = LuaScriptMgr.GetNetObject<CameraPathBezierAnimator>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_nextCameraPath(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "nextCameraPath");
		obj.nextCameraPath = LuaScriptMgr.GetNetObject<CameraPathBezierAnimator>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_level(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "level");
		obj.level = LuaScriptMgr.GetNetObject<List<LevelInfo>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ordinaryWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ordinaryWardObject");
		obj.ordinaryWardObject = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ordinaryActiveWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ordinaryActiveWardObject");
		obj.ordinaryActiveWardObject = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroWardObject");
		obj.heroWardObject = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroActiveWardObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroActiveWardObject");
		obj.heroActiveWardObject = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chapterObjece(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterObjece");
		obj.chapterObjece = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_enterChapter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "enterChapter");
		obj.enterChapter = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_rotObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "rotObject");
		obj.rotObject = LuaScriptMgr.GetNetObject<RotateAndFloat>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelPoint(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "levelPoint");
		obj.levelPoint = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_canEnter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "canEnter");
		obj.canEnter = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroCanEnter(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "heroCanEnter");
		obj.heroCanEnter = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isInsufficient(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "isInsufficient");
		obj.isInsufficient = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isInsufficient_Hero(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "isInsufficient_Hero");
		obj.isInsufficient_Hero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ID(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "ID");
		// GetNumber returns a double and the int cast truncates toward zero, so assigning 3.7
		// stores 3 and -2.5 stores -2.
		obj.ID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chapterID(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterID");
		obj.chapterID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_special(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "special");
		obj.special = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chapterUIposition(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "chapterUIposition");
		// The Vector3 from slot 3 is stored as a value, so later edits to the Lua-side vector do
		// not reach chapterUIposition.
		obj.chapterUIposition = LuaScriptMgr.GetNetObject<Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lockObject(IntPtr L)
	{
		ChapterInfo obj = GetTarget(L, "lockObject");
		obj.lockObject = LuaScriptMgr.GetNetObject<GameObject>(L, 3);
		return 0;
	}

	/// <summary>
	/// Backs obj:get_Item(hero) from Lua; unlike the property accessors, it checks the argument
	/// count and reads the instance with GetNetObject instead of GetTarget.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		bool hero = LuaScriptMgr.GetBoolean(L, 2);
		// The indexer is keyed by a bool, so a ChapterInfo exposes two int slots at most, one for
		// true and one for false.
		int result = obj[hero];
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Item(IntPtr L)
	{
		// Expects exactly three arguments: the instance, the bool key and the int value.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		bool hero = LuaScriptMgr.GetBoolean(L, 2);
		// The value is truncated to int, so set_Item(obj, true, 2.9) stores 2 under the true key.
		int value = (int)LuaScriptMgr.GetNumber(L, 3);
		obj[hero] = value;
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLastActiveLevelIndex(IntPtr L)
	{
		// CheckArgsCount of 2 counts the instance as well, so from Lua this is called as
		// obj:GetLastActiveLevelIndex(hero) with one visible argument.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		bool hero = LuaScriptMgr.GetBoolean(L, 2);
		int result = obj.GetLastActiveLevelIndex(hero);
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetWardVisble(IntPtr L)
	{
		// Forwards a single bool to SetWardVisble; the wrapper pushes nothing and returns 0, so
		// the Lua call yields no values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		bool visble = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetWardVisble(visble);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetLevelVisble(IntPtr L)
	{
		// Same argument shape as SetWardVisble, forwarding a bool to SetLevelVisble and returning
		// no values.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		bool visble = LuaScriptMgr.GetBoolean(L, 2);
		obj.SetLevelVisble(visble);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShowOrdinary(IntPtr L)
	{
		// Only the instance is expected, so calling obj:ShowOrdinary() with any extra argument
		// fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChapterInfo obj = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 1);
		obj.ShowOrdinary();
		return 0;
	}
}
