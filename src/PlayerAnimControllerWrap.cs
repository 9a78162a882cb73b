/*
 * Binds the Unity component PlayerAnimController to Lua so scripts can call its methods and read
 * or write its public fields. Register hands the method table regs and the field table fields to
 * LuaScriptMgr under the Lua name "PlayerAnimController". Each registered entry is a static
 * callback that takes the Lua state pointer, reads its arguments off the Lua stack with
 * LuaScriptMgr helpers, and acts on the PlayerAnimController found in stack slot 1. It then pushes
 * any result and returns how many values it pushed. The field getters and setters share one guard
 * that turns a missing object into a Lua error before the cast. Nothing is stored here beyond the
 * two static tables, so Register must run on a Lua state before any script on it uses the name.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static members: two registration tables and the callbacks they point to, with no
/// per-instance data, so every Lua state registered through it shares the same tables.
/// </summary>
public class PlayerAnimControllerWrap
{
	/// <summary>
	/// Method table: each LuaMethod pairs the key Lua scripts index with the callback that runs.
	/// The key need not match the C# name, as "New" shows by pointing at
	/// _CreatePlayerAnimController. Lua keys are case-sensitive, so "ShowSurveyBtn" and
	/// "SHowSurveyBtn" are two separate entries routed to two different callbacks. The array is
	/// public and not readonly, so an entry replaced before Register runs changes what Lua reaches
	/// under that key.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("ItemSurvied", new LuaCSFunction(PlayerAnimControllerWrap.ItemSurvied)),
		new LuaMethod("DeletEquip", new LuaCSFunction(PlayerAnimControllerWrap.DeletEquip)),
		new LuaMethod("OverLevelOpenNext", new LuaCSFunction(PlayerAnimControllerWrap.OverLevelOpenNext)),
		new LuaMethod("EnterLevel", new LuaCSFunction(PlayerAnimControllerWrap.EnterLevel)),
		new LuaMethod("SetLabelNoSerch", new LuaCSFunction(PlayerAnimControllerWrap.SetLabelNoSerch)),
		new LuaMethod("DeletImportentItem", new LuaCSFunction(PlayerAnimControllerWrap.DeletImportentItem)),
		new LuaMethod("ClosePanel", new LuaCSFunction(PlayerAnimControllerWrap.ClosePanel)),
		new LuaMethod("TipsClost", new LuaCSFunction(PlayerAnimControllerWrap.TipsClost)),
		new LuaMethod("ShowPanelStory", new LuaCSFunction(PlayerAnimControllerWrap.ShowPanelStory)),
		new LuaMethod("SetStoryOver", new LuaCSFunction(PlayerAnimControllerWrap.SetStoryOver)),
		new LuaMethod("IsStoryOver", new LuaCSFunction(PlayerAnimControllerWrap.IsStoryOver)),
		new LuaMethod("isFirstEnter", new LuaCSFunction(PlayerAnimControllerWrap.isFirstEnter)),
		new LuaMethod("ShowJoystick", new LuaCSFunction(PlayerAnimControllerWrap.ShowJoystick)),
		new LuaMethod("ClosePanelJoystick", new LuaCSFunction(PlayerAnimControllerWrap.ClosePanelJoystick)),
		new LuaMethod("ShowBagBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowBagBtn)),
		new LuaMethod("NewShowPanelJoystick", new LuaCSFunction(PlayerAnimControllerWrap.NewShowPanelJoystick)),
		new LuaMethod("UseMechice", new LuaCSFunction(PlayerAnimControllerWrap.UseMechice)),
		new LuaMethod("PutDownPhone", new LuaCSFunction(PlayerAnimControllerWrap.PutDownPhone)),
		new LuaMethod("ClearHandItem", new LuaCSFunction(PlayerAnimControllerWrap.ClearHandItem)),
		new LuaMethod("ShowPlayerHurtEffect", new LuaCSFunction(PlayerAnimControllerWrap.ShowPlayerHurtEffect)),
		new LuaMethod("SetMainCamera", new LuaCSFunction(PlayerAnimControllerWrap.SetMainCamera)),
		new LuaMethod("SetDeliriousEffect", new LuaCSFunction(PlayerAnimControllerWrap.SetDeliriousEffect)),
		new LuaMethod("SetItemInPlayerHand", new LuaCSFunction(PlayerAnimControllerWrap.SetItemInPlayerHand)),
		new LuaMethod("ShowScreenWhite", new LuaCSFunction(PlayerAnimControllerWrap.ShowScreenWhite)),
		new LuaMethod("InitializePanelFight", new LuaCSFunction(PlayerAnimControllerWrap.InitializePanelFight)),
		new LuaMethod("StopMonstorAI", new LuaCSFunction(PlayerAnimControllerWrap.StopMonstorAI)),
		new LuaMethod("ShowLevelResult", new LuaCSFunction(PlayerAnimControllerWrap.ShowLevelResult)),
		new LuaMethod("SetNextSceneID", new LuaCSFunction(PlayerAnimControllerWrap.SetNextSceneID)),
		new LuaMethod("ShowIsExit", new LuaCSFunction(PlayerAnimControllerWrap.ShowIsExit)),
		new LuaMethod("ShowSurveyBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowSurveyBtn)),
		new LuaMethod("ClosePanelEnter", new LuaCSFunction(PlayerAnimControllerWrap.ClosePanelEnter)),
		new LuaMethod("GetStoryID", new LuaCSFunction(PlayerAnimControllerWrap.GetStoryID)),
		new LuaMethod("RandomRingCall", new LuaCSFunction(PlayerAnimControllerWrap.RandomRingCall)),
		new LuaMethod("SetPhoneState", new LuaCSFunction(PlayerAnimControllerWrap.SetPhoneState)),
		new LuaMethod("RingIsFinish", new LuaCSFunction(PlayerAnimControllerWrap.RingIsFinish)),
		new LuaMethod("HavePickUp", new LuaCSFunction(PlayerAnimControllerWrap.HavePickUp)),
		new LuaMethod("ShowCallRingImg", new LuaCSFunction(PlayerAnimControllerWrap.ShowCallRingImg)),
		new LuaMethod("ShowUpHpBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowUpHpBtn)),
		new LuaMethod("ShowOpenBoxBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowOpenBoxBtn)),
		new LuaMethod("ShowOpenDeskBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowOpenDeskBtn)),
		new LuaMethod("OpenRelice", new LuaCSFunction(PlayerAnimControllerWrap.OpenRelice)),
		new LuaMethod("FSMChangeLightMap", new LuaCSFunction(PlayerAnimControllerWrap.FSMChangeLightMap)),
		new LuaMethod("RandomDropStar", new LuaCSFunction(PlayerAnimControllerWrap.RandomDropStar)),
		new LuaMethod("GetCurDoorId", new LuaCSFunction(PlayerAnimControllerWrap.GetCurDoorId)),
		new LuaMethod("GetQiuLongHP", new LuaCSFunction(PlayerAnimControllerWrap.GetQiuLongHP)),
		new LuaMethod("GetQiuLongOpenState", new LuaCSFunction(PlayerAnimControllerWrap.GetQiuLongOpenState)),
		new LuaMethod("SetActiveLaoLong", new LuaCSFunction(PlayerAnimControllerWrap.SetActiveLaoLong)),
		new LuaMethod("CanHitLaoLong", new LuaCSFunction(PlayerAnimControllerWrap.CanHitLaoLong)),
		new LuaMethod("SetLaoLongSliderPos", new LuaCSFunction(PlayerAnimControllerWrap.SetLaoLongSliderPos)),
		new LuaMethod("ShowPanelFightFadeOutIn", new LuaCSFunction(PlayerAnimControllerWrap.ShowPanelFightFadeOutIn)),
		new LuaMethod("PlayPlayerUpAnim", new LuaCSFunction(PlayerAnimControllerWrap.PlayPlayerUpAnim)),
		new LuaMethod("ShowNextWay", new LuaCSFunction(PlayerAnimControllerWrap.ShowNextWay)),
		new LuaMethod("ShowWomanNextWay", new LuaCSFunction(PlayerAnimControllerWrap.ShowWomanNextWay)),
		new LuaMethod("FirstPrompt", new LuaCSFunction(PlayerAnimControllerWrap.FirstPrompt)),
		new LuaMethod("SecondPrompt", new LuaCSFunction(PlayerAnimControllerWrap.SecondPrompt)),
		new LuaMethod("SetResultState", new LuaCSFunction(PlayerAnimControllerWrap.SetResultState)),
		new LuaMethod("SetDoorState", new LuaCSFunction(PlayerAnimControllerWrap.SetDoorState)),
		new LuaMethod("GetDoorState", new LuaCSFunction(PlayerAnimControllerWrap.GetDoorState)),
		new LuaMethod("curLevelOpen", new LuaCSFunction(PlayerAnimControllerWrap.curLevelOpen)),
		new LuaMethod("ChangeCameraTriggerState", new LuaCSFunction(PlayerAnimControllerWrap.ChangeCameraTriggerState)),
		new LuaMethod("GetSkillState", new LuaCSFunction(PlayerAnimControllerWrap.GetSkillState)),
		new LuaMethod("FSMShowLaolongHP", new LuaCSFunction(PlayerAnimControllerWrap.FSMShowLaolongHP)),
		new LuaMethod("GetLaoLongBoxState", new LuaCSFunction(PlayerAnimControllerWrap.GetLaoLongBoxState)),
		new LuaMethod("PanelIsOpen", new LuaCSFunction(PlayerAnimControllerWrap.PanelIsOpen)),
		new LuaMethod("ShowNeedMaterialBox", new LuaCSFunction(PlayerAnimControllerWrap.ShowNeedMaterialBox)),
		new LuaMethod("OpenNeedMaterial", new LuaCSFunction(PlayerAnimControllerWrap.OpenNeedMaterial)),
		new LuaMethod("GetCurrentPlayerInfo", new LuaCSFunction(PlayerAnimControllerWrap.GetCurrentPlayerInfo)),
		new LuaMethod("CanOpenGetMaterialPanel", new LuaCSFunction(PlayerAnimControllerWrap.CanOpenGetMaterialPanel)),
		new LuaMethod("OpenGetMaterial", new LuaCSFunction(PlayerAnimControllerWrap.OpenGetMaterial)),
		new LuaMethod("ChangePlayerMeshRander", new LuaCSFunction(PlayerAnimControllerWrap.ChangePlayerMeshRander)),
		new LuaMethod("GetSeeEffectState", new LuaCSFunction(PlayerAnimControllerWrap.GetSeeEffectState)),
		new LuaMethod("SetBackGroundMusic", new LuaCSFunction(PlayerAnimControllerWrap.SetBackGroundMusic)),
		new LuaMethod("CurrentClentToServer", new LuaCSFunction(PlayerAnimControllerWrap.CurrentClentToServer)),
		new LuaMethod("SaveReliceToLocalList", new LuaCSFunction(PlayerAnimControllerWrap.SaveReliceToLocalList)),
		new LuaMethod("ShowInsShop", new LuaCSFunction(PlayerAnimControllerWrap.ShowInsShop)),
		new LuaMethod("TentacleEffect", new LuaCSFunction(PlayerAnimControllerWrap.TentacleEffect)),
		new LuaMethod("EyeEffectBtn", new LuaCSFunction(PlayerAnimControllerWrap.EyeEffectBtn)),
		new LuaMethod("CloseCrackEffect", new LuaCSFunction(PlayerAnimControllerWrap.CloseCrackEffect)),
		new LuaMethod("CreateEffect", new LuaCSFunction(PlayerAnimControllerWrap.CreateEffect)),
		new LuaMethod("PlayerAIposition", new LuaCSFunction(PlayerAnimControllerWrap.PlayerAIposition)),
		new LuaMethod("CloseEffect", new LuaCSFunction(PlayerAnimControllerWrap.CloseEffect)),
		new LuaMethod("StopLoseblood", new LuaCSFunction(PlayerAnimControllerWrap.StopLoseblood)),
		new LuaMethod("StopLoseDei", new LuaCSFunction(PlayerAnimControllerWrap.StopLoseDei)),
		new LuaMethod("ShowSeeEffectBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowSeeEffectBtn)),
		new LuaMethod("GetSealAward", new LuaCSFunction(PlayerAnimControllerWrap.GetSealAward)),
		new LuaMethod("SealSucceed", new LuaCSFunction(PlayerAnimControllerWrap.SealSucceed)),
		new LuaMethod("GetOpenEyesState", new LuaCSFunction(PlayerAnimControllerWrap.GetOpenEyesState)),
		new LuaMethod("ShowOrHideSurveyBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowOrHideSurveyBtn)),
		new LuaMethod("SHowSurveyBtn", new LuaCSFunction(PlayerAnimControllerWrap.SHowSurveyBtn)),
		new LuaMethod("ChangeLaoLongBool", new LuaCSFunction(PlayerAnimControllerWrap.ChangeLaoLongBool)),
		new LuaMethod("LaoLongSurBtn", new LuaCSFunction(PlayerAnimControllerWrap.LaoLongSurBtn)),
		new LuaMethod("SteEyeGuideShow", new LuaCSFunction(PlayerAnimControllerWrap.SteEyeGuideShow)),
		new LuaMethod("picture", new LuaCSFunction(PlayerAnimControllerWrap.picture)),
		new LuaMethod("ReturnUseTd", new LuaCSFunction(PlayerAnimControllerWrap.ReturnUseTd)),
		new LuaMethod("ChangeDrawUI", new LuaCSFunction(PlayerAnimControllerWrap.ChangeDrawUI)),
		new LuaMethod("OpenInsNeed", new LuaCSFunction(PlayerAnimControllerWrap.OpenInsNeed)),
		new LuaMethod("AddIns", new LuaCSFunction(PlayerAnimControllerWrap.AddIns)),
		new LuaMethod("AddCrackIns", new LuaCSFunction(PlayerAnimControllerWrap.AddCrackIns)),
		new LuaMethod("CrackOpenBag", new LuaCSFunction(PlayerAnimControllerWrap.CrackOpenBag)),
		new LuaMethod("CloseSurveyBtn", new LuaCSFunction(PlayerAnimControllerWrap.CloseSurveyBtn)),
		new LuaMethod("ShowSynthetize", new LuaCSFunction(PlayerAnimControllerWrap.ShowSynthetize)),
		new LuaMethod("GetBagWeight", new LuaCSFunction(PlayerAnimControllerWrap.GetBagWeight)),
		new LuaMethod("CloseSendLong", new LuaCSFunction(PlayerAnimControllerWrap.CloseSendLong)),
		new LuaMethod("IsBlueClothes", new LuaCSFunction(PlayerAnimControllerWrap.IsBlueClothes)),
		new LuaMethod("Circuit", new LuaCSFunction(PlayerAnimControllerWrap.Circuit)),
		new LuaMethod("BookShow", new LuaCSFunction(PlayerAnimControllerWrap.BookShow)),
		new LuaMethod("ChangeBookShow", new LuaCSFunction(PlayerAnimControllerWrap.ChangeBookShow)),
		new LuaMethod("PianoShow", new LuaCSFunction(PlayerAnimControllerWrap.PianoShow)),
		new LuaMethod("GetDoorIsHurt", new LuaCSFunction(PlayerAnimControllerWrap.GetDoorIsHurt)),
		new LuaMethod("ChangeDoorHurtState", new LuaCSFunction(PlayerAnimControllerWrap.ChangeDoorHurtState)),
		new LuaMethod("ShowEyeBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowEyeBtn)),
		new LuaMethod("SetBloodAndDis", new LuaCSFunction(PlayerAnimControllerWrap.SetBloodAndDis)),
		new LuaMethod("ShowTaskBtn", new LuaCSFunction(PlayerAnimControllerWrap.ShowTaskBtn)),
		new LuaMethod("HideTaskBtn", new LuaCSFunction(PlayerAnimControllerWrap.HideTaskBtn)),
		new LuaMethod("GetCurrentTaskStoryID", new LuaCSFunction(PlayerAnimControllerWrap.GetCurrentTaskStoryID)),
		new LuaMethod("New", new LuaCSFunction(PlayerAnimControllerWrap._CreatePlayerAnimController)),
		new LuaMethod("GetClassType", new LuaCSFunction(PlayerAnimControllerWrap.GetClassType))
	};
	/// <summary>
	/// Field table: each LuaField names a member and gives its getter and setter callbacks. The
	/// name string here, the name in each callback's error messages and the C# member the callback
	/// touches are three separate spellings that must be kept in step by hand; a renamed field
	/// needs all three edited. A null setter, as for "instance", gives that member no write
	/// callback in this table.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("delteTime", new LuaCSFunction(PlayerAnimControllerWrap.get_delteTime), new LuaCSFunction(PlayerAnimControllerWrap.set_delteTime)),
		new LuaField("mainPlayer", new LuaCSFunction(PlayerAnimControllerWrap.get_mainPlayer), new LuaCSFunction(PlayerAnimControllerWrap.set_mainPlayer)),
		new LuaField("storyIsOver", new LuaCSFunction(PlayerAnimControllerWrap.get_storyIsOver), new LuaCSFunction(PlayerAnimControllerWrap.set_storyIsOver)),
		new LuaField("surviedItemId", new LuaCSFunction(PlayerAnimControllerWrap.get_surviedItemId), new LuaCSFunction(PlayerAnimControllerWrap.set_surviedItemId)),
		new LuaField("haveAddExp", new LuaCSFunction(PlayerAnimControllerWrap.get_haveAddExp), new LuaCSFunction(PlayerAnimControllerWrap.set_haveAddExp)),
		new LuaField("bagSupportWeight", new LuaCSFunction(PlayerAnimControllerWrap.get_bagSupportWeight), new LuaCSFunction(PlayerAnimControllerWrap.set_bagSupportWeight)),
		new LuaField("curHP", new LuaCSFunction(PlayerAnimControllerWrap.get_curHP), new LuaCSFunction(PlayerAnimControllerWrap.set_curHP)),
		new LuaField("aniCurve", new LuaCSFunction(PlayerAnimControllerWrap.get_aniCurve), new LuaCSFunction(PlayerAnimControllerWrap.set_aniCurve)),
		new LuaField("playerDieTime", new LuaCSFunction(PlayerAnimControllerWrap.get_playerDieTime), new LuaCSFunction(PlayerAnimControllerWrap.set_playerDieTime)),
		new LuaField("isStopMonstors", new LuaCSFunction(PlayerAnimControllerWrap.get_isStopMonstors), new LuaCSFunction(PlayerAnimControllerWrap.set_isStopMonstors)),
		new LuaField("hitLaolong", new LuaCSFunction(PlayerAnimControllerWrap.get_hitLaolong), new LuaCSFunction(PlayerAnimControllerWrap.set_hitLaolong)),
		new LuaField("laolongSurvey", new LuaCSFunction(PlayerAnimControllerWrap.get_laolongSurvey), new LuaCSFunction(PlayerAnimControllerWrap.set_laolongSurvey)),
		new LuaField("CloseLine", new LuaCSFunction(PlayerAnimControllerWrap.get_CloseLine), new LuaCSFunction(PlayerAnimControllerWrap.set_CloseLine)),
		new LuaField("isBookShow", new LuaCSFunction(PlayerAnimControllerWrap.get_isBookShow), new LuaCSFunction(PlayerAnimControllerWrap.set_isBookShow)),
		new LuaField("isPianoShow", new LuaCSFunction(PlayerAnimControllerWrap.get_isPianoShow), new LuaCSFunction(PlayerAnimControllerWrap.set_isPianoShow)),
		new LuaField("isDoorHurt", new LuaCSFunction(PlayerAnimControllerWrap.get_isDoorHurt), new LuaCSFunction(PlayerAnimControllerWrap.set_isDoorHurt)),
		new LuaField("instance", new LuaCSFunction(PlayerAnimControllerWrap.get_instance), null)
	};

	/// <summary>
	/// Registered under the Lua key "New". It never builds an object: it raises a Lua error, so
	/// instances reach Lua only as objects pushed from C#, such as the one get_instance pushes.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreatePlayerAnimController(IntPtr L)
	{
		// luaL_error formats the message and raises it as a Lua error, so the script's call to New
		// fails instead of receiving a value.
		LuaDLL.luaL_error(L, "PlayerAnimController class does not have a constructor function");
		// Required by the LuaCSFunction signature; zero means no values were pushed for the
		// caller.
		return 0;
	}

	/// <summary>
	/// Pushes the System.Type object for PlayerAnimController rather than an instance, so Lua code
	/// gets a type handle it can pass wherever C# expects a Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(PlayerAnimController));
		// The return value must equal the number of values pushed; returning more or fewer would
		// make Lua take the wrong stack slots as results.
		return 1;
	}

	/// <summary>
	/// Publishes the binding on one Lua state; each state that needs PlayerAnimController calls
	/// this once before its scripts touch that name, since the callbacks are reachable only through
	/// what RegisterLib installs.
	/// </summary>
	public static void Register(IntPtr L)
	{
		// The first string is the global name Lua code uses, the Type ties the tables to the C#
		// class, and the trailing string gives the Lua name of the base type,
		// UnityEngine.MonoBehaviour.
		LuaScriptMgr.RegisterLib(L, "PlayerAnimController", typeof(PlayerAnimController), PlayerAnimControllerWrap.regs, PlayerAnimControllerWrap.fields, "UnityEngine.MonoBehaviour");
	}

	/// <summary>
	/// Getter for delteTime. Slot 1 holds the value being indexed; Lua's __index metamethod
	/// receives that value and the member name, in that order. GetLuaObject maps slot 1 back to the
	/// C# object behind it, and null means no C# object is attached.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_delteTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		// The null case splits by the Lua type in slot 1: a table gets "unknown member name",
		// while anything else, nil included, gets "attempt to index ... on a nil value", so the
		// message shows whether the script held a table or nothing at all.
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delteTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delteTime on a nil value");
			}
		}
		// The cast expects slot 1 to hold a PlayerAnimController; any other C# object there makes
		// the cast throw InvalidCastException instead of raising a Lua error.
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		// delteTime goes to Lua as a number; set_delteTime writes it back through a float cast.
		LuaScriptMgr.Push(L, playerAnimController.delteTime);
		// One value, the field's current number, is left on the stack for the script.
		return 1;
	}

	/// <summary>
	/// Getter for mainPlayer, with the same nil and table guard as get_delteTime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_mainPlayer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainPlayer on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		// The cast to UnityEngine.Object is resolved at compile time and picks the Push overload
		// for Unity objects; set_mainPlayer stores a GameObject here.
		LuaScriptMgr.Push(L, (UnityEngine.Object)playerAnimController.mainPlayer);
		return 1;
	}

	/// <summary>
	/// Getter for storyIsOver; the flag reaches Lua as a boolean, and set_storyIsOver and the
	/// SetStoryOver and IsStoryOver methods are the other entries in this file that name the same
	/// state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_storyIsOver(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name storyIsOver");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index storyIsOver on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.storyIsOver);
		return 1;
	}

	/// <summary>
	/// Getter for surviedItemId, a List&lt;int&gt; as set_surviedItemId shows.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_surviedItemId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name surviedItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index surviedItemId on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		// Goes through PushObject, as haveAddExp and aniCurve do, while numbers, booleans and
		// Unity objects in this file go through Push.
		LuaScriptMgr.PushObject(L, playerAnimController.surviedItemId);
		return 1;
	}

	/// <summary>
	/// Getter for haveAddExp, the second List&lt;int&gt; field; like surviedItemId it is handed to
	/// Lua through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_haveAddExp(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name haveAddExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index haveAddExp on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.PushObject(L, playerAnimController.haveAddExp);
		return 1;
	}

	/// <summary>
	/// Getter for bagSupportWeight; the value Lua reads is an int, because set_bagSupportWeight
	/// truncates whatever number it is given.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_bagSupportWeight(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSupportWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSupportWeight on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.bagSupportWeight);
		return 1;
	}

	/// <summary>
	/// Getter for curHP, which set_curHP stores as an int; after a script sets 99.5 this returns
	/// 99.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_curHP(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.curHP);
		return 1;
	}

	/// <summary>
	/// Getter for aniCurve. AnimationCurve is a plain class and does not derive from
	/// UnityEngine.Object, so the Unity-object overload used for mainPlayer would not apply;
	/// PushObject takes it as a general object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_aniCurve(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aniCurve");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aniCurve on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.PushObject(L, playerAnimController.aniCurve);
		return 1;
	}

	/// <summary>
	/// Getter for playerDieTime, an int on the C# side as the truncating cast in set_playerDieTime
	/// shows.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_playerDieTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerDieTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerDieTime on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.playerDieTime);
		return 1;
	}

	/// <summary>
	/// Getter for isStopMonstors, pushed as a boolean; a script reads it with obj.isStopMonstors,
	/// not with a colon call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isStopMonstors(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStopMonstors");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStopMonstors on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.isStopMonstors);
		return 1;
	}

	/// <summary>
	/// Getter for hitLaolong; like the other boolean fields it is read straight from the component
	/// on each access, with no caching in this wrapper.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_hitLaolong(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitLaolong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitLaolong on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.hitLaolong);
		return 1;
	}

	/// <summary>
	/// Getter for laolongSurvey, a boolean field read through the same slot-1 guard.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_laolongSurvey(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name laolongSurvey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index laolongSurvey on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.laolongSurvey);
		return 1;
	}

	/// <summary>
	/// Getter for CloseLine, despite its capital letter a field and not a method; set_CloseLine
	/// stores it as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_CloseLine(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseLine on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.CloseLine);
		return 1;
	}

	/// <summary>
	/// Getter for isBookShow; BookShow and ChangeBookShow are separate method entries, and this
	/// getter only reads the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isBookShow(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBookShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBookShow on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.isBookShow);
		return 1;
	}

	/// <summary>
	/// Getter for isPianoShow, returned to Lua as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isPianoShow(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPianoShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPianoShow on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.isPianoShow);
		return 1;
	}

	/// <summary>
	/// Getter for isDoorHurt; GetDoorIsHurt is a separate method entry, while this getter reads the
	/// field directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_isDoorHurt(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isDoorHurt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isDoorHurt on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		LuaScriptMgr.Push(L, playerAnimController.isDoorHurt);
		return 1;
	}

	/// <summary>
	/// Getter for the static field instance. There is no slot-1 check because no object is needed
	/// to read a static member, so the call works even when indexed through the class table. The
	/// fields table pairs it with a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		// Whatever instance holds at the moment is pushed; the cast selects the Unity-object
		// overload, as in get_mainPlayer.
		LuaScriptMgr.Push(L, (UnityEngine.Object)PlayerAnimController.instance);
		return 1;
	}

	/// <summary>
	/// Setter for delteTime. Lua's __newindex metamethod receives the object, the member name and
	/// the new value, in that order, which is why the value is read from slot 3 rather than 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_delteTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name delteTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index delteTime on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		// GetNumber yields a double and the cast narrows it to the nearest float, so 0.1 is stored
		// as 0.100000001.
		playerAnimController.delteTime = (float)LuaScriptMgr.GetNumber(L, 3);
		// Zero: an assignment gives nothing back to Lua.
		return 0;
	}

	/// <summary>
	/// Setter for mainPlayer: slot 3 is read with GetNetObject&lt;GameObject&gt;, so a script
	/// assigns a GameObject obtained from C#, not a Lua table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_mainPlayer(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mainPlayer");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mainPlayer on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.mainPlayer = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for storyIsOver; slot 3 is read with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_storyIsOver(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name storyIsOver");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index storyIsOver on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.storyIsOver = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for surviedItemId. The list read from slot 3 replaces the field's list reference
	/// outright; nothing is merged, and the previous list is no longer held by the field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_surviedItemId(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name surviedItemId");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index surviedItemId on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.surviedItemId = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for haveAddExp; like surviedItemId, the whole List&lt;int&gt; reference is swapped
	/// for the one in slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_haveAddExp(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name haveAddExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index haveAddExp on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.haveAddExp = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for bagSupportWeight.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_bagSupportWeight(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bagSupportWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bagSupportWeight on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		// The cast truncates toward zero: 12.7 stores 12 and -3.9 stores -3. A double beyond int
		// range gives an unspecified int under unchecked conversion.
		playerAnimController.bagSupportWeight = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for curHP, which truncates like bagSupportWeight: assigning 0.9 from Lua stores 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_curHP(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name curHP");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index curHP on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.curHP = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for aniCurve; the AnimationCurve in slot 3 becomes the field's value as the same
	/// object reference, not a copy made here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_aniCurve(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name aniCurve");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index aniCurve on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.aniCurve = LuaScriptMgr.GetNetObject<UnityEngine.AnimationCurve>(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for playerDieTime; a fractional Lua number such as 2.5 is cut to 2 by the int cast.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_playerDieTime(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playerDieTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playerDieTime on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.playerDieTime = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for isStopMonstors, taking a boolean from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isStopMonstors(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isStopMonstors");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isStopMonstors on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.isStopMonstors = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for hitLaolong, reading the new flag from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_hitLaolong(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name hitLaolong");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index hitLaolong on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.hitLaolong = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for laolongSurvey; the same slot-1 guard runs before slot 3 is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_laolongSurvey(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name laolongSurvey");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index laolongSurvey on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.laolongSurvey = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for CloseLine; the value is truncated to int, so 7.99 stores 7.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_CloseLine(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CloseLine");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CloseLine on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.CloseLine = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for isBookShow.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isBookShow(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isBookShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isBookShow on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.isBookShow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for isPianoShow; it writes the field directly, while PianoShow is a separate method
	/// entry that takes a boolean too.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isPianoShow(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPianoShow");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPianoShow on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.isPianoShow = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Setter for isDoorHurt, the last field with a write path; instance has none.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_isDoorHurt(IntPtr L)
	{
		object luaObject = LuaScriptMgr.GetLuaObject(L, 1);
		if (luaObject == null)
		{
			LuaTypes luaTypes = LuaDLL.lua_type(L, 1);
			if (luaTypes == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isDoorHurt");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isDoorHurt on a nil value");
			}
		}
		PlayerAnimController playerAnimController = (PlayerAnimController)luaObject;
		playerAnimController.isDoorHurt = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	/// <summary>
	/// Wraps ItemSurvied for a colon call obj:ItemSurvied(id). The count 2 covers the instance in
	/// slot 1 plus the id in slot 2. Unlike the field callbacks, method wrappers fetch the instance
	/// with GetNetObject and have no null guard of their own.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ItemSurvied(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		// A Lua number is cut to int here, so an id passed as 5.0 or 5.7 both become 5.
		int itemid = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.ItemSurvied(itemid);
		// The boolean result is pushed and the count 1 returned, so the Lua call yields exactly
		// one value.
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps DeletEquip: only the instance is expected, so obj:DeletEquip() with no arguments
	/// matches the count of 1.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeletEquip(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.DeletEquip();
		return 0;
	}

	/// <summary>
	/// Wraps OverLevelOpenNext with no arguments beyond the instance; returning 0 means the Lua
	/// call yields nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OverLevelOpenNext(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.OverLevelOpenNext();
		return 0;
	}

	/// <summary>
	/// Wraps EnterLevel. The scene id in slot 2 is truncated to int before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EnterLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int sceneid = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.EnterLevel(sceneid);
		return 0;
	}

	/// <summary>
	/// Wraps SetLabelNoSerch, passing a single int read from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLabelNoSerch(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SetLabelNoSerch(item);
		return 0;
	}

	/// <summary>
	/// Wraps DeletImportentItem; the item number in slot 2 is narrowed to int the same way as in
	/// SetLabelNoSerch.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeletImportentItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.DeletImportentItem(item);
		return 0;
	}

	/// <summary>
	/// Wraps ClosePanel, taking only the instance and returning no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClosePanel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ClosePanel();
		return 0;
	}

	/// <summary>
	/// Wraps TipsClost, whose boolean result is the one value handed back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TipsClost(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.TipsClost();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ShowPanelStory, passing the story id from slot 2 as an int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowPanelStory(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int storyID = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.ShowPanelStory(storyID);
		return 0;
	}

	/// <summary>
	/// Wraps SetStoryOver; it takes no arguments of its own, unlike the storyIsOver setter, which
	/// takes a value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetStoryOver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SetStoryOver();
		return 0;
	}

	/// <summary>
	/// Wraps IsStoryOver and returns its boolean as the single Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsStoryOver(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.IsStoryOver();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps isFirstEnter, which Lua calls as a method despite its lowercase start; its boolean
	/// result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int isFirstEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.isFirstEnter();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ShowJoystick with no arguments beyond the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowJoystick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowJoystick();
		return 0;
	}

	/// <summary>
	/// Wraps ClosePanelJoystick; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClosePanelJoystick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ClosePanelJoystick();
		return 0;
	}

	/// <summary>
	/// Wraps ShowBagBtn; a single-slot call, so only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowBagBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowBagBtn();
		return 0;
	}

	/// <summary>
	/// Wraps NewShowPanelJoystick, passing slot 2 through GetBoolean as the isShowUI flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int NewShowPanelJoystick(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool isShowUI = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.NewShowPanelJoystick(isShowUI);
		return 0;
	}

	/// <summary>
	/// Wraps UseMechice, which takes two ints, so the count is 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UseMechice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		// Arguments follow Lua call order: slot 2 becomes index and slot 3 becomes id. Both are
		// plain numbers, so swapped arguments in a script pass the count check unnoticed.
		int id = (int)LuaScriptMgr.GetNumber(L, 3);
		playerAnimController.UseMechice(index, id);
		return 0;
	}

	/// <summary>
	/// Wraps PutDownPhone, taking only the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PutDownPhone(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.PutDownPhone();
		return 0;
	}

	/// <summary>
	/// Wraps ClearHandItem; the Lua call yields nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearHandItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ClearHandItem();
		return 0;
	}

	/// <summary>
	/// Wraps ShowPlayerHurtEffect. The duration from slot 2 is narrowed from double to float.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowPlayerHurtEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		float durTime = (float)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.ShowPlayerHurtEffect(durTime);
		return 0;
	}

	/// <summary>
	/// Wraps SetMainCamera with no arguments beyond the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMainCamera(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SetMainCamera();
		return 0;
	}

	/// <summary>
	/// Wraps SetDeliriousEffect: the count 6 is the instance plus five numbers.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDeliriousEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 6);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		// Slots 2 to 6 map in order to durTime, ironObj, ironAtt, maintAtt and deliriousShowMax,
		// each narrowed to float; a script that leaves one out fails the count check rather than
		// passing a default.
		float durTime = (float)LuaScriptMgr.GetNumber(L, 2);
		float ironObj = (float)LuaScriptMgr.GetNumber(L, 3);
		float ironAtt = (float)LuaScriptMgr.GetNumber(L, 4);
		float maintAtt = (float)LuaScriptMgr.GetNumber(L, 5);
		float deliriousShowMax = (float)LuaScriptMgr.GetNumber(L, 6);
		playerAnimController.SetDeliriousEffect(durTime, ironObj, ironAtt, maintAtt, deliriousShowMax);
		return 0;
	}

	/// <summary>
	/// Wraps SetItemInPlayerHand: the instance, two ints and a ProtoitemMessage, four slots in all.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetItemInPlayerHand(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		int propId = (int)LuaScriptMgr.GetNumber(L, 3);
		// The message in slot 4 must be a C# ProtoitemMessage object that reached Lua from C#,
		// since GetNetObject fetches an existing object rather than building one from a Lua table.
		ProtoitemMessage message = LuaScriptMgr.GetNetObject<ProtoitemMessage>(L, 4);
		playerAnimController.SetItemInPlayerHand(index, propId, message);
		return 0;
	}

	/// <summary>
	/// Wraps ShowScreenWhite, a no-argument call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowScreenWhite(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowScreenWhite();
		return 0;
	}

	/// <summary>
	/// Wraps InitializePanelFight; it reads only the instance and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitializePanelFight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.InitializePanelFight();
		return 0;
	}

	/// <summary>
	/// Wraps StopMonstorAI, passing the boolean from slot 2 as its state.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopMonstorAI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool state = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.StopMonstorAI(state);
		return 0;
	}

	/// <summary>
	/// Wraps ShowLevelResult with no extra arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowLevelResult(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowLevelResult();
		return 0;
	}

	/// <summary>
	/// Wraps SetNextSceneID; the id from slot 2 is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetNextSceneID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int ids = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SetNextSceneID(ids);
		return 0;
	}

	/// <summary>
	/// Wraps ShowIsExit, taking only the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowIsExit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowIsExit();
		return 0;
	}

	/// <summary>
	/// Wraps ShowSurveyBtn, the no-argument entry; SHowSurveyBtn and ShowOrHideSurveyBtn are
	/// registered separately.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowSurveyBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowSurveyBtn();
		return 0;
	}

	/// <summary>
	/// Wraps ClosePanelEnter; zero values are returned to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClosePanelEnter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ClosePanelEnter();
		return 0;
	}

	/// <summary>
	/// Wraps GetStoryID and pushes its int result as one Lua number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetStoryID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int storyId = playerAnimController.GetStoryID();
		LuaScriptMgr.Push(L, storyId);
		return 1;
	}

	/// <summary>
	/// Wraps RandomRingCall, pushing the boolean it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RandomRingCall(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.RandomRingCall();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps SetPhoneState, passing the boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPhoneState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool state = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.SetPhoneState(state);
		return 0;
	}

	/// <summary>
	/// Wraps RingIsFinish, a no-argument call that pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RingIsFinish(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.RingIsFinish();
		return 0;
	}

	/// <summary>
	/// Wraps HavePickUp; only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HavePickUp(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.HavePickUp();
		return 0;
	}

	/// <summary>
	/// Wraps ShowCallRingImg with one boolean argument from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowCallRingImg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowCallRingImg(b);
		return 0;
	}

	/// <summary>
	/// Wraps ShowUpHpBtn; the boolean in slot 2 is passed as its only argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowUpHpBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowUpHpBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps ShowOpenBoxBtn, which takes one boolean like the other Show...Btn wrappers near it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowOpenBoxBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowOpenBoxBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps ShowOpenDeskBtn, passing the flag from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowOpenDeskBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowOpenDeskBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps OpenRelice with no arguments beyond the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenRelice(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.OpenRelice();
		return 0;
	}

	/// <summary>
	/// Wraps FSMChangeLightMap; the value in slot 2 is cut to int before the call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FSMChangeLightMap(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int change = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.FSMChangeLightMap(change);
		return 0;
	}

	/// <summary>
	/// Wraps RandomDropStar: the instance plus three ints, read in order as i, j and t from slots
	/// 2, 3 and 4.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RandomDropStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int i = (int)LuaScriptMgr.GetNumber(L, 2);
		int j = (int)LuaScriptMgr.GetNumber(L, 3);
		int t = (int)LuaScriptMgr.GetNumber(L, 4);
		playerAnimController.RandomDropStar(i, j, t);
		return 0;
	}

	/// <summary>
	/// Wraps GetCurDoorId, passing totalCount from slot 2. The wrapper returns 0, so the Lua call
	/// yields no value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurDoorId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int totalCount = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.GetCurDoorId(totalCount);
		return 0;
	}

	/// <summary>
	/// Wraps GetQiuLongHP: an int index goes in and the int result comes back as the single Lua
	/// value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQiuLongHP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		int qiuHp = playerAnimController.GetQiuLongHP(index);
		LuaScriptMgr.Push(L, qiuHp);
		return 1;
	}

	/// <summary>
	/// Wraps GetQiuLongOpenState, using the same int index from slot 2 and pushing a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQiuLongOpenState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.GetQiuLongOpenState(index);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps SetActiveLaoLong; the client id from slot 2 is truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetActiveLaoLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int laolongClientId = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SetActiveLaoLong(laolongClientId);
		return 0;
	}

	/// <summary>
	/// Wraps CanHitLaoLong, taking a client id as an int and pushing the boolean it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanHitLaoLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int laolongClientId = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.CanHitLaoLong(laolongClientId);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps SetLaoLongSliderPos, which takes no arguments from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetLaoLongSliderPos(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SetLaoLongSliderPos();
		return 0;
	}

	/// <summary>
	/// Wraps ShowPanelFightFadeOutIn; only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowPanelFightFadeOutIn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowPanelFightFadeOutIn();
		return 0;
	}

	/// <summary>
	/// Wraps PlayPlayerUpAnim with an int index from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayPlayerUpAnim(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.PlayPlayerUpAnim(index);
		return 0;
	}

	/// <summary>
	/// Wraps ShowNextWay, passing one int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowNextWay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int nextNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.ShowNextWay(nextNumber);
		return 0;
	}

	/// <summary>
	/// Wraps ShowWomanNextWay: the instance plus four ints, so the count is 5.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowWomanNextWay(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 5);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		// Slots 2 to 5 become nextNumber, levelNumber, groupNumber and targetId in that order; the
		// first three follow the same order SecondPrompt uses.
		int nextNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		int levelNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		int groupNumber = (int)LuaScriptMgr.GetNumber(L, 4);
		int targetId = (int)LuaScriptMgr.GetNumber(L, 5);
		playerAnimController.ShowWomanNextWay(nextNumber, levelNumber, groupNumber, targetId);
		return 0;
	}

	/// <summary>
	/// Wraps FirstPrompt, a no-argument call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FirstPrompt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.FirstPrompt();
		return 0;
	}

	/// <summary>
	/// Wraps SecondPrompt: the instance plus three ints, read as nextNumber, levelNumber and
	/// groupNumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SecondPrompt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int nextNumber = (int)LuaScriptMgr.GetNumber(L, 2);
		int levelNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		int groupNumber = (int)LuaScriptMgr.GetNumber(L, 4);
		playerAnimController.SecondPrompt(nextNumber, levelNumber, groupNumber);
		return 0;
	}

	/// <summary>
	/// Wraps SetResultState, passing the int state from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetResultState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int state = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SetResultState(state);
		return 0;
	}

	/// <summary>
	/// Wraps SetDoorState with an int index.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetDoorState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int index = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SetDoorState(index);
		return 0;
	}

	/// <summary>
	/// Wraps GetDoorState: the door id from slot 2 goes in and the boolean result is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDoorState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int doorID = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.GetDoorState(doorID);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps curLevelOpen, a lowercase-named method that takes an int and yields a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int curLevelOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int num = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.curLevelOpen(num);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ChangeCameraTriggerState, passing the boolean state from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeCameraTriggerState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool state = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ChangeCameraTriggerState(state);
		return 0;
	}

	/// <summary>
	/// Wraps GetSkillState; the skill id is truncated to int and the boolean answer is pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSkillState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int skillID = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.GetSkillState(skillID);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps FSMShowLaolongHP, taking one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int FSMShowLaolongHP(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.FSMShowLaolongHP(b);
		return 0;
	}

	/// <summary>
	/// Wraps GetLaoLongBoxState, a no-argument query whose boolean is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetLaoLongBoxState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.GetLaoLongBoxState();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps PanelIsOpen and returns its boolean as the single Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PanelIsOpen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.PanelIsOpen();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ShowNeedMaterialBox; slot 2 is read as the boolean true_false.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowNeedMaterialBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool true_false = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowNeedMaterialBox(true_false);
		return 0;
	}

	/// <summary>
	/// Wraps OpenNeedMaterial, passing the int instanceID from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenNeedMaterial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int instanceID = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.OpenNeedMaterial(instanceID);
		return 0;
	}

	/// <summary>
	/// Wraps GetCurrentPlayerInfo: an int goes in and the int infoState comes back to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentPlayerInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int instanceID = (int)LuaScriptMgr.GetNumber(L, 2);
		int infoState = playerAnimController.GetCurrentPlayerInfo(instanceID);
		LuaScriptMgr.Push(L, infoState);
		return 1;
	}

	/// <summary>
	/// Wraps CanOpenGetMaterialPanel, taking blueIndex as an int and pushing a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CanOpenGetMaterialPanel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int blueIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.CanOpenGetMaterialPanel(blueIndex);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps OpenGetMaterial, passing goodsIns truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenGetMaterial(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int goodsIns = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.OpenGetMaterial(goodsIns);
		return 0;
	}

	/// <summary>
	/// Wraps ChangePlayerMeshRander with an int playerIndex.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangePlayerMeshRander(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int playerIndex = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.ChangePlayerMeshRander(playerIndex);
		return 0;
	}

	/// <summary>
	/// Wraps GetSeeEffectState, pushing its boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSeeEffectState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.GetSeeEffectState();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps SetBackGroundMusic, passing the boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBackGroundMusic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.SetBackGroundMusic(b);
		return 0;
	}

	/// <summary>
	/// Wraps CurrentClentToServer, which takes no arguments from Lua and returns none.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CurrentClentToServer(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.CurrentClentToServer();
		return 0;
	}

	/// <summary>
	/// Wraps SaveReliceToLocalList; only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SaveReliceToLocalList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SaveReliceToLocalList();
		return 0;
	}

	/// <summary>
	/// Wraps ShowInsShop, a no-argument call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowInsShop(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowInsShop();
		return 0;
	}

	/// <summary>
	/// Wraps TentacleEffect: a GameObject from slot 2 and an int client id from slot 3, three slots
	/// with the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int TentacleEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject type = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		int clientID = (int)LuaScriptMgr.GetNumber(L, 3);
		playerAnimController.TentacleEffect(type, clientID);
		return 0;
	}

	/// <summary>
	/// Wraps EyeEffectBtn, passing the GameObject in slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int EyeEffectBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject type = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		playerAnimController.EyeEffectBtn(type);
		return 0;
	}

	/// <summary>
	/// Wraps CloseCrackEffect: a GameObject from slot 2 and a name string from slot 3.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseCrackEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject type = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		// GetLuaString reads slot 3 as text; CreateEffect below reads the same pair of arguments
		// in the same order.
		string crackName = LuaScriptMgr.GetLuaString(L, 3);
		playerAnimController.CloseCrackEffect(type, crackName);
		return 0;
	}

	/// <summary>
	/// Wraps CreateEffect, taking the same GameObject and string pair as CloseCrackEffect.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CreateEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject type = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		string crackName = LuaScriptMgr.GetLuaString(L, 3);
		playerAnimController.CreateEffect(type, crackName);
		return 0;
	}

	/// <summary>
	/// Wraps PlayerAIposition: two GameObjects, player from slot 2 and key from slot 3. Both have
	/// the same type, so reversed arguments in a script are not caught here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayerAIposition(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject player = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		UnityEngine.GameObject key = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 3);
		playerAnimController.PlayerAIposition(player, key);
		return 0;
	}

	/// <summary>
	/// Wraps CloseEffect, passing one GameObject from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseEffect(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		UnityEngine.GameObject key = LuaScriptMgr.GetNetObject<UnityEngine.GameObject>(L, 2);
		playerAnimController.CloseEffect(key);
		return 0;
	}

	/// <summary>
	/// Wraps StopLoseblood, taking one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopLoseblood(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.StopLoseblood(b);
		return 0;
	}

	/// <summary>
	/// Wraps StopLoseDei; like StopLoseblood it passes one boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopLoseDei(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.StopLoseDei(b);
		return 0;
	}

	/// <summary>
	/// Wraps ShowSeeEffectBtn, passing the flag from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowSeeEffectBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowSeeEffectBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps GetSealAward, passing mechineType as an int and pushing nothing back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSealAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int mechineType = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.GetSealAward(mechineType);
		return 0;
	}

	/// <summary>
	/// Wraps SealSucceed, which takes the same int mechineType argument as GetSealAward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SealSucceed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int mechineType = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.SealSucceed(mechineType);
		return 0;
	}

	/// <summary>
	/// Wraps GetOpenEyesState and pushes its boolean result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetOpenEyesState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.GetOpenEyesState();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ShowOrHideSurveyBtn, the survey-button entry that takes a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowOrHideSurveyBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowOrHideSurveyBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps SHowSurveyBtn, reached only through the key "SHowSurveyBtn"; it differs from
	/// ShowSurveyBtn in case alone, and each key runs its own method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SHowSurveyBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SHowSurveyBtn();
		return 0;
	}

	/// <summary>
	/// Wraps ChangeLaoLongBool, passing one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeLaoLongBool(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ChangeLaoLongBool(b);
		return 0;
	}

	/// <summary>
	/// Wraps LaoLongSurBtn; slot 2 is read as a boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LaoLongSurBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.LaoLongSurBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps SteEyeGuideShow with a single boolean argument.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SteEyeGuideShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.SteEyeGuideShow(b);
		return 0;
	}

	/// <summary>
	/// Wraps picture, registered under the same lowercase key, passing the boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int picture(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.picture(b);
		return 0;
	}

	/// <summary>
	/// Wraps ReturnUseTd, a no-argument call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReturnUseTd(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ReturnUseTd();
		return 0;
	}

	/// <summary>
	/// Wraps ChangeDrawUI, passing an int item from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeDrawUI(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.ChangeDrawUI(item);
		return 0;
	}

	/// <summary>
	/// Wraps OpenInsNeed: an int item goes in and the boolean result is the one value returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenInsNeed(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		bool b = playerAnimController.OpenInsNeed(item);
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps AddIns, passing the item number cut to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddIns(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.AddIns(item);
		return 0;
	}

	/// <summary>
	/// Wraps AddCrackIns, with the same single int argument as AddIns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCrackIns(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int item = (int)LuaScriptMgr.GetNumber(L, 2);
		playerAnimController.AddCrackIns(item);
		return 0;
	}

	/// <summary>
	/// Wraps CrackOpenBag; only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CrackOpenBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.CrackOpenBag();
		return 0;
	}

	/// <summary>
	/// Wraps CloseSurveyBtn, the fourth survey-button entry, taking no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseSurveyBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.CloseSurveyBtn();
		return 0;
	}

	/// <summary>
	/// Wraps ShowSynthetize, a no-argument call returning nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowSynthetize(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowSynthetize();
		return 0;
	}

	/// <summary>
	/// Wraps GetBagWeight and pushes its int result; bagSupportWeight is a separate field with its
	/// own getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBagWeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int bagWeight = playerAnimController.GetBagWeight();
		LuaScriptMgr.Push(L, bagWeight);
		return 1;
	}

	/// <summary>
	/// Wraps CloseSendLong; only the instance is read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CloseSendLong(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.CloseSendLong();
		return 0;
	}

	/// <summary>
	/// Wraps IsBlueClothes, pushing its boolean answer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsBlueClothes(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.IsBlueClothes();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps Circuit, which takes no arguments and returns an int that becomes the Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Circuit(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int num = playerAnimController.Circuit();
		LuaScriptMgr.Push(L, num);
		return 1;
	}

	/// <summary>
	/// Wraps BookShow, passing one boolean from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BookShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.BookShow(b);
		return 0;
	}

	/// <summary>
	/// Wraps ChangeBookShow, taking no arguments.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeBookShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ChangeBookShow();
		return 0;
	}

	/// <summary>
	/// Wraps PianoShow, passing ispianoshow from slot 2.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PianoShow(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool ispianoshow = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.PianoShow(ispianoshow);
		return 0;
	}

	/// <summary>
	/// Wraps GetDoorIsHurt, a method call that pushes a boolean, separate from the isDoorHurt field
	/// getter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDoorIsHurt(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = playerAnimController.GetDoorIsHurt();
		LuaScriptMgr.Push(L, b);
		return 1;
	}

	/// <summary>
	/// Wraps ChangeDoorHurtState, a no-argument call; any change it makes is seen by later reads of
	/// isDoorHurt only if the C# method writes that field.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChangeDoorHurtState(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ChangeDoorHurtState();
		return 0;
	}

	/// <summary>
	/// Wraps ShowEyeBtn, taking one boolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowEyeBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		bool b = LuaScriptMgr.GetBoolean(L, 2);
		playerAnimController.ShowEyeBtn(b);
		return 0;
	}

	/// <summary>
	/// Wraps SetBloodAndDis, which reads nothing beyond the instance.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetBloodAndDis(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.SetBloodAndDis();
		return 0;
	}

	/// <summary>
	/// Wraps ShowTaskBtn; HideTaskBtn below takes the same shape of call.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowTaskBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.ShowTaskBtn();
		return 0;
	}

	/// <summary>
	/// Wraps HideTaskBtn, a no-argument call returning no values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideTaskBtn(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		playerAnimController.HideTaskBtn();
		return 0;
	}

	/// <summary>
	/// Wraps GetCurrentTaskStoryID, the last entry in regs before New and GetClassType; its int
	/// result is pushed as the single Lua value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentTaskStoryID(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		PlayerAnimController playerAnimController = LuaScriptMgr.GetNetObject<PlayerAnimController>(L, 1);
		int currentTaskStoryID = playerAnimController.GetCurrentTaskStoryID();
		LuaScriptMgr.Push(L, currentTaskStoryID);
		return 1;
	}
}
