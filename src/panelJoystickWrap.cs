/*
 * Binds the panelJoystick component to Lua so scripts can call five of its methods and read or
 * write its fields. Register hands the regs and fields tables to LuaScriptMgr.RegisterLib under
 * the Lua name panelJoystick. Field getters and setters find the instance through GetTarget at
 * stack slot 1. Method wrappers instead fetch it with GetNetObject and read their arguments from
 * slot 2 onward. Each callback returns how many values it left on the Lua stack: 1 for getters and
 * value-returning calls, 0 for setters and void calls.
 */
using System;
using LuaInterface;

public class panelJoystickWrap
{
	/// <summary>
	/// Maps each Lua method name to its callback for RegisterLib. New is bound to a stub that
	/// raises an error, so Lua scripts cannot construct a panelJoystick through this binding.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("ShowBag", ShowBag),
		new LuaMethod("isFightValue", isFightValue),
		new LuaMethod("isShowSprite", isShowSprite),
		new LuaMethod("SetTouchSpriteState", SetTouchSpriteState),
		new LuaMethod("_OnDrag", _OnDrag),
		new LuaMethod("New", _CreatepanelJoystick),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Each entry pairs a Lua-visible field name with its getter and setter callbacks. instance has
	/// a null setter, so Lua can read it but not assign it.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("joystick", get_joystick, set_joystick),
		new LuaField("easyTouchSprite", get_easyTouchSprite, set_easyTouchSprite),
		new LuaField("nguiJoystick", get_nguiJoystick, set_nguiJoystick),
		new LuaField("bStopShowSprite", get_bStopShowSprite, set_bStopShowSprite),
		new LuaField("_bTouchJoyStick", get__bTouchJoyStick, set__bTouchJoyStick),
		new LuaField("_bStartMoveJoystick", get__bStartMoveJoystick, set__bStartMoveJoystick),
		new LuaField("isFight", get_isFight, set_isFight),
		new LuaField("isShowBag", get_isShowBag, set_isShowBag),
		new LuaField("isopenBag", get_isopenBag, set_isopenBag),
		new LuaField("isSurvey", get_isSurvey, set_isSurvey),
		new LuaField("joyBottomArea", get_joyBottomArea, set_joyBottomArea),
		new LuaField("fightArea", get_fightArea, set_fightArea),
		new LuaField("openBagArea", get_openBagArea, set_openBagArea),
		new LuaField("isDrogJoy", get_isDrogJoy, set_isDrogJoy),
		new LuaField("isOnPressJoy", get_isOnPressJoy, set_isOnPressJoy),
		new LuaField("isOnPressOpenBag", get_isOnPressOpenBag, set_isOnPressOpenBag),
		new LuaField("targetFSM", get_targetFSM, set_targetFSM),
		new LuaField("openBagBtn", get_openBagBtn, set_openBagBtn),
		new LuaField("instance", get_instance, null),
	};

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatepanelJoystick(IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return below is not reached in
		// normal flow.
		LuaDLL.luaL_error(L, "panelJoystick class does not have a constructor function");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type of panelJoystick itself, not an instance, as the single return
		// value.
		LuaScriptMgr.Push(L, typeof(panelJoystick));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// The last argument names UnityEngine.MonoBehaviour as the base type registered for
		// panelJoystick.
		LuaScriptMgr.RegisterLib(L, "panelJoystick", typeof(panelJoystick), regs, fields, "UnityEngine.MonoBehaviour");
	}

	/// <summary>
	/// Resolves the object that a field access is made on from stack slot 1. A missing object
	/// becomes a Lua error that names memberName.
	/// </summary>
	private static panelJoystick GetTarget(IntPtr L, string memberName)
	{
		object target = LuaScriptMgr.GetLuaObject(L, 1);

		if (target == null)
		{
			LuaTypes luaType = LuaDLL.lua_type(L, 1);

			// A table in slot 1 that maps to no C# object is reported as an unknown member name.
			// Any other value, such as nil, is reported as indexing a nil value.
			if (luaType == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name " + memberName);
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index " + memberName + " on a nil value");
			}
		}

		// Both error branches raise and do not return, so this cast only runs on a non-null
		// object. An object of another type makes the cast throw InvalidCastException.
		return (panelJoystick)target;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_joystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "joystick");
		// The cast to UnityEngine.Object decides at compile time which Push overload is chosen.
		// The bool fields below are pushed without a cast.
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.joystick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_easyTouchSprite(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "easyTouchSprite");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.easyTouchSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nguiJoystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "nguiJoystick");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.nguiJoystick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bStopShowSprite(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "bStopShowSprite");
		// A bool getter leaves one value on the stack, so it returns 1 like the object getters.
		LuaScriptMgr.Push(L, panel.bStopShowSprite);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__bTouchJoyStick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "_bTouchJoyStick");
		LuaScriptMgr.Push(L, panel._bTouchJoyStick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get__bStartMoveJoystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "_bStartMoveJoystick");
		LuaScriptMgr.Push(L, panel._bStartMoveJoystick);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isFight(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isFight");
		LuaScriptMgr.Push(L, panel.isFight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isShowBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isShowBag");
		LuaScriptMgr.Push(L, panel.isShowBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isopenBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isopenBag");
		LuaScriptMgr.Push(L, panel.isopenBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isSurvey(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isSurvey");
		LuaScriptMgr.Push(L, panel.isSurvey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_joyBottomArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "joyBottomArea");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.joyBottomArea);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_fightArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "fightArea");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.fightArea);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_openBagArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "openBagArea");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.openBagArea);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isDrogJoy(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isDrogJoy");
		LuaScriptMgr.Push(L, panel.isDrogJoy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOnPressJoy(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isOnPressJoy");
		LuaScriptMgr.Push(L, panel.isOnPressJoy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isOnPressOpenBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isOnPressOpenBag");
		LuaScriptMgr.Push(L, panel.isOnPressOpenBag);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_targetFSM(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "targetFSM");
		// targetFSM is a PlayMakerFSM. It goes through the same UnityEngine.Object cast as the
		// GameObject fields.
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.targetFSM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_openBagBtn(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "openBagBtn");
		LuaScriptMgr.Push(L, (UnityEngine.Object)panel.openBagBtn);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		// Reads the static panelJoystick.instance, so it skips GetTarget and ignores the stack
		// arguments entirely.
		LuaScriptMgr.Push(L, (UnityEngine.Object)panelJoystick.instance);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_joystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "joystick");
		// Setters read the new value from stack slot 3 and leave slot 2 unread; slot 1 is the
		// object that GetTarget resolved. GetNetObject<EasyJoystick> fetches that Lua value as the
		// field's declared type.
		panel.joystick = LuaScriptMgr.GetNetObject<EasyJoystick>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_easyTouchSprite(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "easyTouchSprite");
		panel.easyTouchSprite = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nguiJoystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "nguiJoystick");
		panel.nguiJoystick = LuaScriptMgr.GetNetObject<UIPanel>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bStopShowSprite(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "bStopShowSprite");
		// GetBoolean reads slot 3 as a bool. Every bool field setter in this class follows the
		// same pattern.
		panel.bStopShowSprite = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__bTouchJoyStick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "_bTouchJoyStick");
		panel._bTouchJoyStick = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set__bStartMoveJoystick(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "_bStartMoveJoystick");
		panel._bStartMoveJoystick = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isFight(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isFight");
		panel.isFight = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isShowBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isShowBag");
		panel.isShowBag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isopenBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isopenBag");
		panel.isopenBag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isSurvey(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isSurvey");
		panel.isSurvey = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_joyBottomArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "joyBottomArea");
		// Overwrites the panel's reference with whatever GameObject Lua passes in slot 3.
		panel.joyBottomArea = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_fightArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "fightArea");
		panel.fightArea = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_openBagArea(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "openBagArea");
		panel.openBagArea = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isDrogJoy(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isDrogJoy");
		panel.isDrogJoy = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isOnPressJoy(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isOnPressJoy");
		panel.isOnPressJoy = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isOnPressOpenBag(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "isOnPressOpenBag");
		panel.isOnPressOpenBag = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_targetFSM(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "targetFSM");
		// Expects a PlayMakerFSM in slot 3, matching the targetFSM field type.
		panel.targetFSM = LuaScriptMgr.GetNetObject<PlayMakerFSM>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_openBagBtn(IntPtr L)
	{
		panelJoystick panel = GetTarget(L, "openBagBtn");
		panel.openBagBtn = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowBag(IntPtr L)
	{
		// Method wrappers check the argument count first, then take self from slot 1 with
		// GetNetObject instead of GetTarget. A bad receiver therefore does not get GetTarget's
		// member-name messages. ShowBag takes only the panel itself.
		LuaScriptMgr.CheckArgsCount(L, 1);
		panelJoystick panel = LuaScriptMgr.GetNetObject<panelJoystick>(L, 1);
		panel.ShowBag();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isFightValue(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		panelJoystick panel = LuaScriptMgr.GetNetObject<panelJoystick>(L, 1);
		// The bool from isFightValue is pushed as the single Lua return value, hence return 1.
		bool result = panel.isFightValue();
		LuaScriptMgr.Push(L, result);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isShowSprite(IntPtr L)
	{
		// Takes two arguments: the panel, then the bool show at slot 2.
		LuaScriptMgr.CheckArgsCount(L, 2);
		panelJoystick panel = LuaScriptMgr.GetNetObject<panelJoystick>(L, 1);
		bool show = LuaScriptMgr.GetBoolean(L, 2);
		panel.isShowSprite(show);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetTouchSpriteState(IntPtr L)
	{
		// Arguments are positional: slot 2 becomes isDownOreUp and slot 3 becomes unLock, passed
		// to the panel in that order.
		LuaScriptMgr.CheckArgsCount(L, 3);
		panelJoystick panel = LuaScriptMgr.GetNetObject<panelJoystick>(L, 1);
		bool isDownOreUp = LuaScriptMgr.GetBoolean(L, 2);
		bool unLock = LuaScriptMgr.GetBoolean(L, 3);
		panel.SetTouchSpriteState(isDownOreUp, unLock);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _OnDrag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		panelJoystick panel = LuaScriptMgr.GetNetObject<panelJoystick>(L, 1);
		// Slot 2 must hold a GameObject. It is handed to the panel's _OnDrag, and nothing is
		// returned to Lua.
		UnityEngine.GameObject go = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		panel._OnDrag(go);
		return 0;
	}
}
