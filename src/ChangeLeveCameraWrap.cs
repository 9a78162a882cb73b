/*
 * Exposes the ChangeLeveCamera MonoBehaviour to Lua as a library named ChangeLeveCamera, whose
 * methods and fields are backed by static callbacks in this class. Register passes the regs table
 * of callable methods and the fields table of name, getter and setter triples to
 * LuaScriptMgr.RegisterLib, with UnityEngine.MonoBehaviour as the base type. Most callbacks read
 * the target ChangeLeveCamera from Lua stack index 1, read further arguments or the assigned
 * value, forward to the matching C# member, push any result and return the number of values
 * pushed. Lua cannot construct an instance here, because the New entry only raises a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Stateless bridge: it holds no per-object data, only the two registration tables and the
/// callbacks they point to, so the same callbacks serve every ChangeLeveCamera instance that Lua
/// touches.
/// </summary>
public class ChangeLeveCameraWrap
{
	/// <summary>
	/// Method table handed to RegisterLib; each entry pairs the name Lua scripts call with the
	/// static callback that runs it. A Lua name and its C# callback must match here, because a
	/// misspelt or removed callback breaks compilation, while a renamed Lua string silently changes
	/// the script-facing API. "New" and "GetClassType" are the only entries that do not forward to
	/// a ChangeLeveCamera member.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetCurrentlevelId", GetCurrentlevelId),
		new LuaMethod("GetDictionaryAllLevel", GetDictionaryAllLevel),
		new LuaMethod("ClearList", ClearList),
		new LuaMethod("GetChapter_Star_Reward_ByChapterID", GetChapter_Star_Reward_ByChapterID),
		new LuaMethod("GetChapter_Star_Reward_ByStarCount", GetChapter_Star_Reward_ByStarCount),
		new LuaMethod("GetEnterLevel", GetEnterLevel),
		new LuaMethod("Initial", Initial),
		new LuaMethod("OpenNextWorld", OpenNextWorld),
		new LuaMethod("RegisterEvents", RegisterEvents),
		new LuaMethod("ClearEvents", ClearEvents),
		new LuaMethod("ALLHero_CharpterOpean", ALLHero_CharpterOpean),
		new LuaMethod("UI2WorldPosition", UI2WorldPosition),
		new LuaMethod("InstanceEffect", InstanceEffect),
		new LuaMethod("InstanceLuaEvent", InstanceLuaEvent),
		new LuaMethod("PitchOnMove", PitchOnMove),
		new LuaMethod("CreateJieSuoEffect", CreateJieSuoEffect),
		new LuaMethod("ChangeChapterMaterial", ChangeChapterMaterial),
		new LuaMethod("GetChapter", GetChapter),
		new LuaMethod("InitializeData", InitializeData),
		new LuaMethod("GetChapterID", GetChapterID),
		new LuaMethod("InitCustomsPass", InitCustomsPass),
		new LuaMethod("ChangeHero", ChangeHero),
		new LuaMethod("GetTabChapterID", GetTabChapterID),
		new LuaMethod("AddZero", AddZero),
		new LuaMethod("Reset", Reset),
		new LuaMethod("DestorySelectLevel", DestorySelectLevel),
		new LuaMethod("RevertCameraFOV", RevertCameraFOV),
		new LuaMethod("OnDisable", OnDisable),
		new LuaMethod("LoadLevel", LoadLevel),
		new LuaMethod("SelectLevel", SelectLevel),
		new LuaMethod("GetNewLevelInfo", GetNewLevelInfo),
		new LuaMethod("EnterChapter", EnterChapter),
		new LuaMethod("ExectChapter", ExectChapter),
		new LuaMethod("ExitShow", ExitShow),
		new LuaMethod("New", _CreateChangeLeveCamera),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Field table handed to RegisterLib; each entry is a Lua-visible name, a getter callback and a
	/// setter callback. A null setter makes the field read-only from Lua, which is the case for the
	/// seven LUA_* constants and for LastWorld, GetLoadLevelProgress, initialize, getWorldTabel,
	/// GetCurrChapterInfo, GetCurrLevelInfo, GetAllChapter, GetNextOpenWorldID and
	/// GetChapterStarReward.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("LUA_CLICK_CHAPTER", get_LUA_CLICK_CHAPTER, null),
		new LuaField("LUA_CHANGE_CHAPTER", get_LUA_CHANGE_CHAPTER, null),
		new LuaField("LUA_CLICK_LEVEL", get_LUA_CLICK_LEVEL, null),
		new LuaField("LUA_ON_INITIAL_OVER", get_LUA_ON_INITIAL_OVER, null),
		new LuaField("LUA_ON_REFRESH_CHAPTER", get_LUA_ON_REFRESH_CHAPTER, null),
		new LuaField("LUA_EVENT_ONCLICK", get_LUA_EVENT_ONCLICK, null),
		new LuaField("LUA_OPEN_NEXTWORLD", get_LUA_OPEN_NEXTWORLD, null),
		new LuaField("isNewOpenObj", get_isNewOpenObj, set_isNewOpenObj),
		new LuaField("LeveObj", get_LeveObj, set_LeveObj),
		new LuaField("AllLevel", get_AllLevel, set_AllLevel),
		new LuaField("initi", get_initi, set_initi),
		new LuaField("Newcomeragulid", get_Newcomeragulid, set_Newcomeragulid),
		new LuaField("chaID", get_chaID, set_chaID),
		new LuaField("LastWorld", get_LastWorld, null),
		new LuaField("currChapterID", get_currChapterID, set_currChapterID),
		new LuaField("currLevelID", get_currLevelID, set_currLevelID),
		new LuaField("GetLoadLevelProgress", get_GetLoadLevelProgress, null),
		new LuaField("currState", get_currState, set_currState),
		new LuaField("currStateToInt", get_currStateToInt, set_currStateToInt),
		new LuaField("initialize", get_initialize, null),
		new LuaField("currentChapterinfo", get_currentChapterinfo, set_currentChapterinfo),
		new LuaField("currentLevel", get_currentLevel, set_currentLevel),
		new LuaField("currentChapterID", get_currentChapterID, set_currentChapterID),
		new LuaField("currentLevelID", get_currentLevelID, set_currentLevelID),
		new LuaField("IsRotate", get_IsRotate, set_IsRotate),
		new LuaField("IsHero", get_IsHero, set_IsHero),
		new LuaField("getWorldTabel", get_getWorldTabel, null),
		new LuaField("GetCurrChapterInfo", get_GetCurrChapterInfo, null),
		new LuaField("GetCurrLevelInfo", get_GetCurrLevelInfo, null),
		new LuaField("GetAllChapter", get_GetAllChapter, null),
		new LuaField("GetNextOpenWorldID", get_GetNextOpenWorldID, null),
		new LuaField("GetChapterStarReward", get_GetChapterStarReward, null),
		new LuaField("StopTrigger3DEvent", get_StopTrigger3DEvent, set_StopTrigger3DEvent),
	};

	/// <summary>
	/// Bound to the Lua name "New". It never creates an object; calling ChangeLeveCamera.New() from
	/// Lua ends in a Lua error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateChangeLeveCamera(IntPtr L)
	{
		// The message is reported to the calling script as a Lua error; the return of 0 pushes
		// nothing.
		LuaDLL.luaL_error(L, "ChangeLeveCamera class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Lets Lua obtain the System.Type of ChangeLeveCamera, for example to pass to C# APIs that
	/// take a Type; it reads no arguments and pushes exactly one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(ChangeLeveCamera));
		return 1;
	}

	/// <summary>
	/// Must run against a Lua state before any script uses ChangeLeveCamera, since until then
	/// neither the regs nor the fields table is visible to Lua.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The final argument names MonoBehaviour as the base, so members not listed in regs or
		// fields are left to whatever the registered base type provides.
		LuaScriptMgr.RegisterLib(L, "ChangeLeveCamera", typeof(ChangeLeveCamera), regs, fields, "UnityEngine.MonoBehaviour");
	}

	/// <summary>
	/// The seven LUA_* getters share one shape: each pushes its own field name as a Lua string and
	/// ignores the stack, so reading ChangeLeveCamera.LUA_CLICK_CHAPTER in Lua yields the string
	/// "LUA_CLICK_CHAPTER".
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_CLICK_CHAPTER(IntPtr L)
	{
		// Pushes a literal rather than reading a C# constant, so a script comparing against this
		// value sees exactly the text written here; editing the string changes what Lua compares
		// against.
		LuaScriptMgr.Push(L, "LUA_CLICK_CHAPTER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_CHANGE_CHAPTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_CHANGE_CHAPTER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_CLICK_LEVEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_CLICK_LEVEL");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_ON_INITIAL_OVER(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_ON_INITIAL_OVER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_ON_REFRESH_CHAPTER(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_ON_REFRESH_CHAPTER");
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_EVENT_ONCLICK(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_EVENT_ONCLICK");
		return 1;
	}

	/// <summary>
	/// Last of the constant getters; like the others it needs no instance and cannot fail on a nil
	/// receiver, because it never touches index 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_OPEN_NEXTWORLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_OPEN_NEXTWORLD");
		return 1;
	}

	/// <summary>
	/// Instance getters follow one pattern: index 1 holds the receiver, a nil or unknown receiver
	/// raises a Lua error, otherwise the field value is pushed and 1 is returned so Lua sees
	/// exactly one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isNewOpenObj(IntPtr L)
	{
		// GetLuaObject maps the Lua value at index 1 back to the C# object it wraps; a null result
		// means index 1 did not resolve to a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		// The Lua type is read only to pick the wording of the error below.
		LuaTypes types = LuaDLL.lua_type(L, 1);

		// Two failure cases are told apart: a table at index 1 is reported as an unknown member,
		// anything else such as nil is reported as indexing a nil value.
		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isNewOpenObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isNewOpenObj on a nil value");
			}
		}

		// The cast and push below use o directly, so they rely on luaL_error having raised a Lua
		// error in the null case rather than returning.
		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Push is used for the bool, so Lua receives a plain boolean value.
		LuaScriptMgr.Push(L, obj.isNewOpenObj);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LeveObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeveObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeveObj on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.LeveObj);
		return 1;
	}

	/// <summary>
	/// AllLevel is a collection, so PushObject hands Lua a reference to the C# list itself; it does
	/// not turn it into a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AllLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllLevel on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Changes a script makes through this reference act on the list the ChangeLeveCamera
		// instance holds.
		LuaScriptMgr.PushObject(L, obj.AllLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initi on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.initi);
		return 1;
	}

	/// <summary>
	/// Newcomeragulid is read from ChangeLeveCamera itself, so this getter neither reads nor checks
	/// index 1 and works whether or not a receiver is supplied.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Newcomeragulid(IntPtr L)
	{
		// The delegate value is pushed as an object reference; a null field reaches Lua as
		// whatever PushObject yields for null.
		LuaScriptMgr.PushObject(L, ChangeLeveCamera.Newcomeragulid);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_chaID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.chaID);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua, since fields gives LastWorld no setter; the value is pushed as an object
	/// reference.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LastWorld(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LastWorld");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LastWorld on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.LastWorld);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currChapterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currChapterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currChapterID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.currChapterID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currLevelID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.currLevelID);
		return 1;
	}

	/// <summary>
	/// Exposed as a field even though its name reads like a method, so Lua reads it as
	/// obj.GetLoadLevelProgress without call parentheses; it has no setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetLoadLevelProgress(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetLoadLevelProgress");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetLoadLevelProgress on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.GetLoadLevelProgress);
		return 1;
	}

	/// <summary>
	/// currState holds a value of type ChangeLeveCamera.CameraState, the enum that set_currState
	/// reads back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currState on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// PushEnum is used instead of Push so Lua receives the enum value in the form LuaScriptMgr
		// uses for enums.
		LuaScriptMgr.PushEnum(L, obj.currState);
		return 1;
	}

	/// <summary>
	/// currStateToInt is a separate field from currState, with its own getter and setter, and is
	/// pushed with Push like the other numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currStateToInt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currStateToInt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currStateToInt on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.currStateToInt);
		return 1;
	}

	/// <summary>
	/// Read-only from Lua; a script can observe initialize but any assignment has no setter to
	/// reach.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_initialize(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initialize");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initialize on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.initialize);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentChapterinfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentChapterinfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentChapterinfo on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.currentChapterinfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentLevel on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.currentLevel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentChapterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentChapterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentChapterID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.currentChapterID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_currentLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentLevelID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.currentLevelID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsRotate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRotate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRotate on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.IsRotate);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_IsHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsHero on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.IsHero);
		return 1;
	}

	/// <summary>
	/// This and the following getters through GetChapterStarReward are read-only and use
	/// PushObject, so Lua gets references to the C# objects rather than copies built for Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_getWorldTabel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name getWorldTabel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index getWorldTabel on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.getWorldTabel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetCurrChapterInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetCurrChapterInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetCurrChapterInfo on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.GetCurrChapterInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetCurrLevelInfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetCurrLevelInfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetCurrLevelInfo on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.GetCurrLevelInfo);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetAllChapter(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetAllChapter");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetAllChapter on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.GetAllChapter);
		return 1;
	}

	/// <summary>
	/// Unlike its neighbours this read-only field is pushed with Push, the form this class uses for
	/// plain numbers, booleans and strings.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetNextOpenWorldID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetNextOpenWorldID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetNextOpenWorldID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.GetNextOpenWorldID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GetChapterStarReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GetChapterStarReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GetChapterStarReward on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.PushObject(L, obj.GetChapterStarReward);
		return 1;
	}

	/// <summary>
	/// StopTrigger3DEvent is a readable and writable flag; its setter is the last entry in fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StopTrigger3DEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StopTrigger3DEvent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StopTrigger3DEvent on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		LuaScriptMgr.Push(L, obj.StopTrigger3DEvent);
		return 1;
	}

	/// <summary>
	/// Instance setters follow one pattern: index 1 is the receiver, index 2 the member name and
	/// index 3 the value being assigned, matching the argument order Lua uses for field assignment;
	/// the receiver check matches the getters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isNewOpenObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isNewOpenObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isNewOpenObj on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// The assigned value always comes from index 3; GetBoolean converts it to a C# bool before
		// it is stored.
		obj.isNewOpenObj = LuaScriptMgr.GetBoolean(L, 3);
		// Returns 0 because an assignment produces no value for Lua.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LeveObj(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LeveObj");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LeveObj on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// GetNetObject<LeveObject> resolves the Lua value at index 3 to a LeveObject before
		// storing it in the field.
		obj.LeveObj = LuaScriptMgr.GetNetObject<LeveObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AllLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name AllLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index AllLevel on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Replaces the whole list reference with the object found at index 3; the old list is not
		// cleared or merged.
		obj.AllLevel = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<NewLevelInfo>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_initi(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name initi");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index initi on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.initi = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Static setter: like its getter it ignores index 1 and writes
	/// ChangeLeveCamera.Newcomeragulid, so assigning through any receiver affects every user of
	/// that static field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Newcomeragulid(IntPtr L)
	{
		// The value at index 3 must resolve to a System.Action for GetNetObject to return it.
		ChangeLeveCamera.Newcomeragulid = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_chaID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name chaID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index chaID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Lua numbers arrive as doubles and the cast truncates toward zero: assigning 2.9 stores 2
		// and assigning -1.5 stores -1.
		obj.chaID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currChapterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currChapterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currChapterID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Same truncation as chaID; scripts holding fractional chapter values lose the fraction on
		// assignment.
		obj.currChapterID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currLevelID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.currLevelID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currState(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currState on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// The enum is read with GetNetObject, so the value at index 3 must resolve to a
		// ChangeLeveCamera.CameraState, the same type the getter pushes with PushEnum.
		obj.currState = LuaScriptMgr.GetNetObject<ChangeLeveCamera.CameraState>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currStateToInt(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currStateToInt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currStateToInt on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		// Assigning currStateToInt writes only that field; nothing in this setter also changes
		// currState.
		obj.currStateToInt = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentChapterinfo(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentChapterinfo");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentChapterinfo on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.currentChapterinfo = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentLevel on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.currentLevel = LuaScriptMgr.GetNetObject<LevelInfo>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentChapterID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentChapterID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentChapterID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.currentChapterID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_currentLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currentLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currentLevelID on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.currentLevelID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsRotate(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsRotate");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsRotate on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.IsRotate = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_IsHero(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name IsHero");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index IsHero on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.IsHero = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_StopTrigger3DEvent(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);
		LuaTypes types = LuaDLL.lua_type(L, 1);

		if (o == null)
		{
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StopTrigger3DEvent");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StopTrigger3DEvent on a nil value");
			}
		}

		ChangeLeveCamera obj = (ChangeLeveCamera)o;
		obj.StopTrigger3DEvent = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Method wrappers follow one pattern: CheckArgsCount fixes the stack size with the receiver
	/// counted as the first argument, arguments are read in order from index 2, the C# method runs,
	/// and the return value is the number of results pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCurrentlevelId(IntPtr L)
	{
		// Count 1 means the receiver alone; calling obj:GetCurrentlevelId() from Lua supplies
		// exactly that.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// Unlike the field getters, method wrappers fetch the receiver with
		// GetNetObject<ChangeLeveCamera> and have no nil-versus-table error branch of their own.
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int o = obj.GetCurrentlevelId();
		LuaScriptMgr.Push(L, o);
		// One int result is pushed, so Lua sees a single number.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetDictionaryAllLevel(IntPtr L)
	{
		// Three stack slots: receiver, a Dictionary<int, Protoinstance_level> at index 2, and a
		// number at index 3 truncated to int.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		System.Collections.Generic.Dictionary<int, Protoinstance_level> arg0 = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, Protoinstance_level>>(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<Protoinstance_level> o = obj.GetDictionaryAllLevel(arg0, arg1);
		// The resulting List<Protoinstance_level> is pushed by reference, not converted to a Lua
		// table.
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearList(IntPtr L)
	{
		// Two slots: receiver plus any object resolvable as System.Collections.IList, so lists of
		// any element type can be passed.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		System.Collections.IList arg0 = LuaScriptMgr.GetNetObject<System.Collections.IList>(L, 2);
		obj.ClearList(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapter_Star_Reward_ByChapterID(IntPtr L)
	{
		// Both arguments are Lua numbers truncated to int; for example arguments 3 and 2.7 arrive
		// as 3 and 2.
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		System.Collections.Generic.List<Protochapter_star_reward> o = obj.GetChapter_Star_Reward_ByChapterID(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapter_Star_Reward_ByStarCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// Returns a single Protochapter_star_reward rather than the list returned by the
		// ByChapterID variant, and it is pushed by reference.
		Protochapter_star_reward o = obj.GetChapter_Star_Reward_ByStarCount(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetEnterLevel(IntPtr L)
	{
		// Two slots: receiver and one number, truncated to int before GetEnterLevel receives it.
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		NewLevelInfo o = obj.GetEnterLevel(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Initial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// The argument at index 2 must resolve to a System.Action; Initial receives it as a C#
		// delegate.
		System.Action arg0 = LuaScriptMgr.GetNetObject<System.Action>(L, 2);
		obj.Initial(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OpenNextWorld(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.OpenNextWorld();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegisterEvents(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.RegisterEvents();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearEvents(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.ClearEvents();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ALLHero_CharpterOpean(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// The bool result is pushed with Push, so Lua gets a plain boolean.
		bool o = obj.ALLHero_CharpterOpean();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UI2WorldPosition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// The Vector3 argument is read through GetNetObject, so index 2 must resolve to a
		// UnityEngine.Vector3.
		UnityEngine.Vector3 arg0 = LuaScriptMgr.GetNetObject<UnityEngine.Vector3>(L, 2);
		UnityEngine.Vector3 o = obj.UI2WorldPosition(arg0);
		// PushValue is used for the Vector3 result, the same pairing this class uses for other
		// value types such as the enum pushed with PushEnum.
		LuaScriptMgr.PushValue(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstanceEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.InstanceEffect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InstanceLuaEvent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.InstanceLuaEvent();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PitchOnMove(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// The index is truncated to int before PitchOnMove receives it.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PitchOnMove(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CreateJieSuoEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.CreateJieSuoEffect();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeChapterMaterial(IntPtr L)
	{
		// Five slots in order: receiver, a boolean, a GameObject, a number truncated to int, and a
		// NewLevelInfo; a call such as obj:ChangeChapterMaterial(true, go, 4, info) fills indexes
		// 1 to 5 in that order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		UnityEngine.GameObject arg1 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		NewLevelInfo arg3 = LuaScriptMgr.GetNetObject<NewLevelInfo>(L, 5);
		// Returns 0 because ChangeChapterMaterial's effects happen on the C# side and nothing is
		// pushed back.
		obj.ChangeChapterMaterial(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The flag at index 3 is converted with GetBoolean and the resulting ChapterInfo is pushed
		// by reference.
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		ChapterInfo o = obj.GetChapter(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitializeData(IntPtr L)
	{
		// Five slots: receiver, a GameObject, a System.Action, then two numbers truncated to int,
		// passed to InitializeData in that order.
		LuaScriptMgr.CheckArgsCount(L, 5);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		UnityEngine.GameObject arg0 = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		System.Action arg1 = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		int arg3 = (int)LuaScriptMgr.GetNumber(L, 5);
		obj.InitializeData(arg0, arg1, arg2, arg3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChapterID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitCustomsPass(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		// The delegate comes last here, after the two int arguments at indexes 2 and 3.
		System.Action arg2 = LuaScriptMgr.GetNetObject<System.Action>(L, 4);
		obj.InitCustomsPass(arg0, arg1, arg2);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ChangeHero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		bool arg0 = LuaScriptMgr.GetBoolean(L, 2);
		obj.ChangeHero(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetTabChapterID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// Takes a ChapterInfo object, such as the one GetChapter returns, and pushes back a single
		// int.
		ChapterInfo arg0 = LuaScriptMgr.GetNetObject<ChapterInfo>(L, 2);
		int o = obj.GetTabChapterID(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddZero(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Takes one truncated int and returns a string to Lua, pushed with Push as a plain Lua
		// string.
		string o = obj.AddZero(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.Reset();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int DestorySelectLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.DestorySelectLevel();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RevertCameraFOV(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.RevertCameraFOV();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int OnDisable(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.OnDisable();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// LoadLevel takes no arguments beyond the receiver and its string result is pushed as one
		// Lua value.
		string o = obj.LoadLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SelectLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.SelectLevel(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetNewLevelInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// Returns 0, so Lua receives no value from this call even though an int argument is read
		// and forwarded.
		obj.GetNewLevelInfo(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int EnterChapter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// Receiver-only wrapper with no result, like ExectChapter and ExitShow below.
		obj.EnterChapter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExectChapter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		obj.ExectChapter();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ExitShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		ChangeLeveCamera obj = LuaScriptMgr.GetNetObject<ChangeLeveCamera>(L, 1);
		// Last method wrapper; like the other receiver-only calls it pushes nothing and returns 0.
		obj.ExitShow();
		return 0;
	}
}
