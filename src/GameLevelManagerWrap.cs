/*
 * Exposes GameLevelManager to Lua scripts through the LuaInterface binding layer. Register hands
 * two tables to LuaScriptMgr.RegisterLib. In regs, each Lua method name points to a static
 * callback. In fields, each Lua field name has a getter and an optional setter, and a null setter
 * makes the field read-only from Lua. Most callbacks read arguments from fixed Lua stack slots,
 * forward to the matching GameLevelManager member, and return the number of values they pushed
 * back. Field accessors expect the wrapped manager at stack index 1, and setters read the new
 * value from index 3.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using msg_class;

public class GameLevelManagerWrap
{
	/// <summary>
	/// Maps each Lua-visible method name to its static callback. Scripts call the string, so
	/// changing a string here changes the script API even if the C# callback keeps its name. "New"
	/// is bound to _CreateGameLevelManager, and it and "GetClassType" are the two entries that
	/// never read a manager instance from the stack.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("ContainsAward", ContainsAward),
		new LuaMethod("NewLoadSecen", NewLoadSecen),
		new LuaMethod("CheckHasAward", CheckHasAward),
		new LuaMethod("AddAward", AddAward),
		new LuaMethod("GetLevelInfo", GetLevelInfo),
		new LuaMethod("GetChapterLevelList", GetChapterLevelList),
		new LuaMethod("JudgeBlackMolingLevel", JudgeBlackMolingLevel),
		new LuaMethod("JudgeActivityLevel", JudgeActivityLevel),
		new LuaMethod("initAllGameLevelContent", initAllGameLevelContent),
		new LuaMethod("reset", reset),
		new LuaMethod("ClearGameLevel", ClearGameLevel),
		new LuaMethod("GetChapterScore", GetChapterScore),
		new LuaMethod("GetChapterCurrentStarNum", GetChapterCurrentStarNum),
		new LuaMethod("GetChapterCurrentStarByChapterId", GetChapterCurrentStarByChapterId),
		new LuaMethod("GetChapterTotalStarNum", GetChapterTotalStarNum),
		new LuaMethod("isOpenChapter", isOpenChapter),
		new LuaMethod("IsHaveStar", IsHaveStar),
		new LuaMethod("IsOpenStage", IsOpenStage),
		new LuaMethod("New", _CreateGameLevelManager),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each Lua field name with its getter and setter callbacks. LUA_LOADSUCCESS, the Normal_
	/// and StarAdd_ values, the treasure counts, Use_Gold, listGameLevel and the chapter reward and
	/// prototype lists have no setter, so they can only be read. Each accessor repeats its field
	/// name in its own error strings, so a rename here must also be made there for errors to name
	/// the field the script used.
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("LUA_LOADSUCCESS", get_LUA_LOADSUCCESS, null),
		new LuaField("CurrentChapterNumber", get_CurrentChapterNumber, set_CurrentChapterNumber),
		new LuaField("CurrentChapterDifficulty", get_CurrentChapterDifficulty, set_CurrentChapterDifficulty),
		new LuaField("CurrentRandSelect", get_CurrentRandSelect, set_CurrentRandSelect),
		new LuaField("Dict_DropData", get_Dict_DropData, set_Dict_DropData),
		new LuaField("EnterLevelTime", get_EnterLevelTime, set_EnterLevelTime),
		new LuaField("CurrentAddTimes", get_CurrentAddTimes, set_CurrentAddTimes),
		new LuaField("CurrentAllNpcIDList", get_CurrentAllNpcIDList, set_CurrentAllNpcIDList),
		new LuaField("List_GoldTreasure_DropData", get_List_GoldTreasure_DropData, set_List_GoldTreasure_DropData),
		new LuaField("List_SilverTreasure_DropData", get_List_SilverTreasure_DropData, set_List_SilverTreasure_DropData),
		new LuaField("List_Other_DropData", get_List_Other_DropData, set_List_Other_DropData),
		new LuaField("HeroExp", get_HeroExp, set_HeroExp),
		new LuaField("RoleExp", get_RoleExp, set_RoleExp),
		new LuaField("Money", get_Money, set_Money),
		new LuaField("Score", get_Score, set_Score),
		new LuaField("listStarID", get_listStarID, set_listStarID),
		new LuaField("listGetItems", get_listGetItems, set_listGetItems),
		new LuaField("listGetItemsNum", get_listGetItemsNum, set_listGetItemsNum),
		new LuaField("ListScoreItems", get_ListScoreItems, set_ListScoreItems),
		new LuaField("ListScoreItemsNum", get_ListScoreItemsNum, set_ListScoreItemsNum),
		new LuaField("roleLevelBefore", get_roleLevelBefore, set_roleLevelBefore),
		new LuaField("roleExpBefore", get_roleExpBefore, set_roleExpBefore),
		new LuaField("roleUpExpBefore", get_roleUpExpBefore, set_roleUpExpBefore),
		new LuaField("heroLevelBefore", get_heroLevelBefore, set_heroLevelBefore),
		new LuaField("heroExpBefore", get_heroExpBefore, set_heroExpBefore),
		new LuaField("heroUpExpBefore", get_heroUpExpBefore, set_heroUpExpBefore),
		new LuaField("levelDataBefore", get_levelDataBefore, set_levelDataBefore),
		new LuaField("MoneyBefore", get_MoneyBefore, set_MoneyBefore),
		new LuaField("LUA_ONRETURN_CHAPTER_REWARD_MESSAGE", get_LUA_ONRETURN_CHAPTER_REWARD_MESSAGE, set_LUA_ONRETURN_CHAPTER_REWARD_MESSAGE),
		new LuaField("LUA_OnGetuSe_gold_award_s2c", get_LUA_OnGetuSe_gold_award_s2c, set_LUA_OnGetuSe_gold_award_s2c),
		new LuaField("Dict_NormalLevel", get_Dict_NormalLevel, set_Dict_NormalLevel),
		new LuaField("Dict_HardLevel", get_Dict_HardLevel, set_Dict_HardLevel),
		new LuaField("PlayAgain", get_PlayAgain, set_PlayAgain),
		new LuaField("bLevelEnd", get_bLevelEnd, set_bLevelEnd),
		new LuaField("KB_OpenScenIdList", get_KB_OpenScenIdList, set_KB_OpenScenIdList),
		new LuaField("CurrentGameLevelID", get_CurrentGameLevelID, set_CurrentGameLevelID),
		new LuaField("Normal_RoleExp", get_Normal_RoleExp, null),
		new LuaField("Normal_HeroExp", get_Normal_HeroExp, null),
		new LuaField("Normal_Gold", get_Normal_Gold, null),
		new LuaField("StarAdd_RoleExp", get_StarAdd_RoleExp, null),
		new LuaField("StarAdd_HeroExp", get_StarAdd_HeroExp, null),
		new LuaField("StarAdd_Gold", get_StarAdd_Gold, null),
		new LuaField("GoldTreasureNum", get_GoldTreasureNum, null),
		new LuaField("GoldTreasureTotalNum", get_GoldTreasureTotalNum, null),
		new LuaField("SilverTreasureNum", get_SilverTreasureNum, null),
		new LuaField("SilverTreasureTotalNum", get_SilverTreasureTotalNum, null),
		new LuaField("Use_Gold", get_Use_Gold, null),
		new LuaField("Awardid", get_Awardid, set_Awardid),
		new LuaField("listGameLevel", get_listGameLevel, null),
		new LuaField("ChapterReward", get_ChapterReward, null),
		new LuaField("listChapterReward", get_listChapterReward, null),
		new LuaField("listAllProtoGameLevel", get_listAllProtoGameLevel, null),
	};

	/// <summary>
	/// Lua constructor exposed as GameLevelManager.New. Only the form with no arguments builds an
	/// object, and any other argument count raises a Lua error instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateGameLevelManager(IntPtr L)
	{
		// lua_gettop returns the number of values on this call's stack, which is the argument
		// count. GameLevelManager.New() yields 0, while GameLevelManager:New() passes the library
		// table as self and yields 1, which falls into the error branch.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			// Each call builds a separate GameLevelManager through its parameterless constructor,
			// and nothing here looks up an existing instance.
			GameLevelManager obj = new GameLevelManager();
			LuaScriptMgr.Push(L, obj);
			// A LuaCSFunction returns how many results it left on the Lua stack, here the one new
			// object.
			return 1;
		}
		else
		{
			// luaL_error raises a Lua error and does not return normally, so the return after it
			// only satisfies C#'s rule that every path yields an int.
			LuaDLL.luaL_error(L, "invalid arguments to method: GameLevelManager.New");
			return 0;
		}
	}

	/// <summary>
	/// Pushes the System.Type for GameLevelManager rather than an instance, for scripts that need
	/// the type object itself. It reads nothing from the stack, so any arguments are ignored.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(GameLevelManager));
		return 1;
	}

	/// <summary>
	/// Installs the GameLevelManager library table in the given Lua state with the method and field
	/// tables above. The last argument names the base type in .NET reflection notation, where `1
	/// marks a generic type with one type parameter, here Singleton&lt;GameLevelManager&gt;.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "GameLevelManager", typeof(GameLevelManager), regs, fields, "Singleton`1[GameLevelManager]");
	}

	/// <summary>
	/// Read-only field that pushes the literal string LUA_LOADSUCCESS. It never looks at stack
	/// index 1, so unlike the other getters it needs no manager object and cannot fail on a nil
	/// self.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_LOADSUCCESS(IntPtr L)
	{
		LuaScriptMgr.Push(L, "LUA_LOADSUCCESS");
		return 1;
	}

	/// <summary>
	/// Getter for CurrentChapterNumber, which the matching setter fills from a Lua number narrowed
	/// to int. The steps here recur in every instance getter below: resolve the object at index 1,
	/// raise a Lua error if it is missing, then push the member and report one result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentChapterNumber(IntPtr L)
	{
		// Index 1 holds the value the script indexed, and GetLuaObject yields null when that value
		// does not resolve to a C# object.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			// The Lua type of the failed value picks the message. A table gets "unknown member
			// name", and any other type gets the nil-value message that Lua itself uses when
			// indexing nil.
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentChapterNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentChapterNumber on a nil value");
			}
		}

		// Only a non-null o reaches this cast, because luaL_error above does not return. A
		// non-null object of some other C# type would make the cast throw InvalidCastException.
		GameLevelManager obj = (GameLevelManager)o;
		// Push is used for members the setters treat as numbers, strings or booleans, while the
		// collection members further down go through PushObject.
		LuaScriptMgr.Push(L, obj.CurrentChapterNumber);
		return 1;
	}

	/// <summary>
	/// Getter for CurrentChapterDifficulty; its setter also narrows the incoming Lua number to int,
	/// and the null checks match CurrentChapterNumber.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentChapterDifficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentChapterDifficulty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentChapterDifficulty on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.CurrentChapterDifficulty);
		return 1;
	}

	/// <summary>
	/// Getter for CurrentRandSelect. Values written from Lua are narrowed to byte by the setter, so
	/// any value set from a script lies between 0 and 255.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentRandSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentRandSelect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentRandSelect on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.CurrentRandSelect);
		return 1;
	}

	/// <summary>
	/// Getter for Dict_DropData, pushed with PushObject. The setter accepts a Dictionary&lt;ulong,
	/// List&lt;items&gt;&gt;, so each ulong key maps to a list of items.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dict_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// PushObject is the call every collection-valued member in this class uses, whether a
		// dictionary or a list.
		LuaScriptMgr.PushObject(L, obj.Dict_DropData);
		return 1;
	}

	/// <summary>
	/// Getter for EnterLevelTime; its setter stores Lua numbers as uint, so script-assigned values
	/// are never negative.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EnterLevelTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnterLevelTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnterLevelTime on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.EnterLevelTime);
		return 1;
	}

	/// <summary>
	/// Getter for CurrentAddTimes; the setter narrows assigned values to ushort, range 0 to 65535.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentAddTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentAddTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentAddTimes on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.CurrentAddTimes);
		return 1;
	}

	/// <summary>
	/// Getter for CurrentAllNpcIDList, the List&lt;ulong&gt; that the setter accepts, pushed
	/// through PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentAllNpcIDList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentAllNpcIDList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentAllNpcIDList on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.CurrentAllNpcIDList);
		return 1;
	}

	/// <summary>
	/// Getter for List_GoldTreasure_DropData. This list and the silver and other drop lists below
	/// all take a List&lt;items&gt; in their setters, the same element list type used as the values
	/// of Dict_DropData.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_List_GoldTreasure_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_GoldTreasure_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_GoldTreasure_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.List_GoldTreasure_DropData);
		return 1;
	}

	/// <summary>
	/// Getter for List_SilverTreasure_DropData, built like the gold one above with a
	/// List&lt;items&gt; value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_List_SilverTreasure_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_SilverTreasure_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_SilverTreasure_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.List_SilverTreasure_DropData);
		return 1;
	}

	/// <summary>
	/// Getter for List_Other_DropData, the third List&lt;items&gt; drop list, with the same
	/// null-object handling.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_List_Other_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_Other_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_Other_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.List_Other_DropData);
		return 1;
	}

	/// <summary>
	/// Getter for HeroExp, which the setter fills from a Lua number truncated to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HeroExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.HeroExp);
		return 1;
	}

	/// <summary>
	/// Getter for RoleExp, handled exactly as HeroExp, with int values when written from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RoleExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.RoleExp);
		return 1;
	}

	/// <summary>
	/// Getter for Money; writes from Lua are truncated to int by set_Money.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Money");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Money on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Money);
		return 1;
	}

	/// <summary>
	/// Getter for Score; its setter also truncates to int.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Score on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Score);
		return 1;
	}

	/// <summary>
	/// Getter for listStarID, a List&lt;int&gt; on the setter side, pushed through PushObject like
	/// the other lists.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listStarID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listStarID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listStarID on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listStarID);
		return 1;
	}

	/// <summary>
	/// Getter for listGetItems, another List&lt;int&gt; member.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listGetItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listGetItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listGetItems on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listGetItems);
		return 1;
	}

	/// <summary>
	/// Getter for listGetItemsNum, a List&lt;int&gt; whose setter mirrors listGetItems.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listGetItemsNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listGetItemsNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listGetItemsNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listGetItemsNum);
		return 1;
	}

	/// <summary>
	/// Getter for ListScoreItems, set from Lua as a List&lt;int&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ListScoreItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ListScoreItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ListScoreItems on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.ListScoreItems);
		return 1;
	}

	/// <summary>
	/// Getter for ListScoreItemsNum, a List&lt;int&gt; paired in naming with ListScoreItems.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ListScoreItemsNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ListScoreItemsNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ListScoreItemsNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.ListScoreItemsNum);
		return 1;
	}

	/// <summary>
	/// Getter for roleLevelBefore, a plain int when written from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleLevelBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleLevelBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleLevelBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.roleLevelBefore);
		return 1;
	}

	/// <summary>
	/// Getter for roleExpBefore; int-valued on writes, pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.roleExpBefore);
		return 1;
	}

	/// <summary>
	/// Getter for roleUpExpBefore, handled like the other role "Before" values.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_roleUpExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleUpExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleUpExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.roleUpExpBefore);
		return 1;
	}

	/// <summary>
	/// Getter for heroLevelBefore. Unlike the role counterparts, which are single numbers, the
	/// setter takes a Dictionary&lt;ulong, int&gt;, so this getter uses PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroLevelBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroLevelBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroLevelBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.heroLevelBefore);
		return 1;
	}

	/// <summary>
	/// Getter for heroExpBefore, also a Dictionary&lt;ulong, int&gt; keyed by ulong.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.heroExpBefore);
		return 1;
	}

	/// <summary>
	/// Getter for heroUpExpBefore, the third ulong-keyed hero dictionary.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_heroUpExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroUpExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroUpExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.heroUpExpBefore);
		return 1;
	}

	/// <summary>
	/// Getter for levelDataBefore. The setter takes an instance_level, the same type GetLevelInfo
	/// returns, and it is pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_levelDataBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name levelDataBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index levelDataBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.levelDataBefore);
		return 1;
	}

	/// <summary>
	/// Getter for MoneyBefore, int on writes like Money.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MoneyBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoneyBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoneyBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.MoneyBefore);
		return 1;
	}

	/// <summary>
	/// Getter for LUA_ONRETURN_CHAPTER_REWARD_MESSAGE. Unlike LUA_LOADSUCCESS, this string lives on
	/// the instance and has a setter, so scripts may replace it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_ONRETURN_CHAPTER_REWARD_MESSAGE(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LUA_ONRETURN_CHAPTER_REWARD_MESSAGE");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LUA_ONRETURN_CHAPTER_REWARD_MESSAGE on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.LUA_ONRETURN_CHAPTER_REWARD_MESSAGE);
		return 1;
	}

	/// <summary>
	/// Getter for LUA_OnGetuSe_gold_award_s2c, an instance string that
	/// set_LUA_OnGetuSe_gold_award_s2c can overwrite.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LUA_OnGetuSe_gold_award_s2c(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LUA_OnGetuSe_gold_award_s2c");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LUA_OnGetuSe_gold_award_s2c on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.LUA_OnGetuSe_gold_award_s2c);
		return 1;
	}

	/// <summary>
	/// Getter for Dict_NormalLevel, the Dictionary&lt;int, List&lt;Protoinstance_level&gt;&gt;
	/// accepted by its setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dict_NormalLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_NormalLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_NormalLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.Dict_NormalLevel);
		return 1;
	}

	/// <summary>
	/// Getter for Dict_HardLevel, shaped exactly like Dict_NormalLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Dict_HardLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_HardLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_HardLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.Dict_HardLevel);
		return 1;
	}

	/// <summary>
	/// Getter for PlayAgain, which the setter fills with GetBoolean.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PlayAgain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayAgain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayAgain on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.PlayAgain);
		return 1;
	}

	/// <summary>
	/// Getter for bLevelEnd, a boolean flag set the same way as PlayAgain.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bLevelEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bLevelEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bLevelEnd on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.bLevelEnd);
		return 1;
	}

	/// <summary>
	/// Getter for KB_OpenScenIdList, a List&lt;uint&gt; on the setter side.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KB_OpenScenIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KB_OpenScenIdList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KB_OpenScenIdList on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.KB_OpenScenIdList);
		return 1;
	}

	/// <summary>
	/// Getter for CurrentGameLevelID, truncated to int when assigned from Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CurrentGameLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentGameLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentGameLevelID on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.CurrentGameLevelID);
		return 1;
	}

	/// <summary>
	/// Read-only getter for Normal_RoleExp. There is no setter in the fields table, so scripts can
	/// only read it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Normal_RoleExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Normal_RoleExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Normal_RoleExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Normal_RoleExp);
		return 1;
	}

	/// <summary>
	/// Read-only getter for Normal_HeroExp, same null-object handling as the writable fields.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Normal_HeroExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Normal_HeroExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Normal_HeroExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Normal_HeroExp);
		return 1;
	}

	/// <summary>
	/// Read-only getter for Normal_Gold.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Normal_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Normal_Gold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Normal_Gold on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Normal_Gold);
		return 1;
	}

	/// <summary>
	/// Read-only getter for StarAdd_RoleExp, the first of three StarAdd_ values exposed without
	/// setters.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarAdd_RoleExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StarAdd_RoleExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StarAdd_RoleExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.StarAdd_RoleExp);
		return 1;
	}

	/// <summary>
	/// Read-only getter for StarAdd_HeroExp.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarAdd_HeroExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StarAdd_HeroExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StarAdd_HeroExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.StarAdd_HeroExp);
		return 1;
	}

	/// <summary>
	/// Read-only getter for StarAdd_Gold.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StarAdd_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name StarAdd_Gold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index StarAdd_Gold on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.StarAdd_Gold);
		return 1;
	}

	/// <summary>
	/// Read-only getter for GoldTreasureNum, which is registered alongside GoldTreasureTotalNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldTreasureNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldTreasureNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldTreasureNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.GoldTreasureNum);
		return 1;
	}

	/// <summary>
	/// Read-only getter for GoldTreasureTotalNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GoldTreasureTotalNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name GoldTreasureTotalNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index GoldTreasureTotalNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.GoldTreasureTotalNum);
		return 1;
	}

	/// <summary>
	/// Read-only getter for SilverTreasureNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SilverTreasureNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SilverTreasureNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SilverTreasureNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.SilverTreasureNum);
		return 1;
	}

	/// <summary>
	/// Read-only getter for SilverTreasureTotalNum.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SilverTreasureTotalNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name SilverTreasureTotalNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index SilverTreasureTotalNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.SilverTreasureTotalNum);
		return 1;
	}

	/// <summary>
	/// Read-only getter for Use_Gold, pushed with Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Use_Gold(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Use_Gold");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Use_Gold on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.Push(L, obj.Use_Gold);
		return 1;
	}

	/// <summary>
	/// Getter for Awardid, a List&lt;ushort&gt; on the setter side. The award methods AddAward and
	/// CheckHasAward take int arguments instead.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Awardid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Awardid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Awardid on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.Awardid);
		return 1;
	}

	/// <summary>
	/// Read-only getter for listGameLevel, pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listGameLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listGameLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listGameLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listGameLevel);
		return 1;
	}

	/// <summary>
	/// Read-only getter for ChapterReward, pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ChapterReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ChapterReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ChapterReward on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.ChapterReward);
		return 1;
	}

	/// <summary>
	/// Read-only getter for listChapterReward.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listChapterReward(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listChapterReward");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listChapterReward on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listChapterReward);
		return 1;
	}

	/// <summary>
	/// Read-only getter for listAllProtoGameLevel, the last read-only field in the table.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listAllProtoGameLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listAllProtoGameLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listAllProtoGameLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		LuaScriptMgr.PushObject(L, obj.listAllProtoGameLevel);
		return 1;
	}

	/// <summary>
	/// Setter for CurrentChapterNumber. Setters read the value from index 3, after the object at 1
	/// and the field name at 2, so a Lua assignment of 5 arrives as 5 at index 3. The callback
	/// returns 0 because an assignment leaves no Lua result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentChapterNumber(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentChapterNumber");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentChapterNumber on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// The int cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2. Numbers
		// outside the int range give an unspecified value under C#'s default unchecked conversion.
		obj.CurrentChapterNumber = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentChapterDifficulty(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentChapterDifficulty");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentChapterDifficulty on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Same int truncation as CurrentChapterNumber, so a difficulty of 1.9 is stored as 1.
		obj.CurrentChapterDifficulty = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentRandSelect(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentRandSelect");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentRandSelect on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Narrowing to byte keeps 200 as 200 and turns 12.9 into 12. Values below 0 or above 255
		// have no defined result under unchecked conversion.
		obj.CurrentRandSelect = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Dict_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// GetNetObject expects the value at index 3 to be a wrapped Dictionary<ulong,
		// List<items>>, such as one obtained from the getter, and the field is replaced by that
		// object.
		obj.Dict_DropData = LuaScriptMgr.GetNetObject<Dictionary<ulong, List<items>>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EnterLevelTime(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name EnterLevelTime");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index EnterLevelTime on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// The uint cast drops fractions, so 1500.9 stores 1500. A negative Lua number has no
		// defined uint result under unchecked conversion.
		obj.EnterLevelTime = (uint)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentAddTimes(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentAddTimes");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentAddTimes on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Narrowing to ushort: 3 stays 3, and anything outside 0 to 65535 has no defined result.
		obj.CurrentAddTimes = (ushort)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentAllNpcIDList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentAllNpcIDList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentAllNpcIDList on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces CurrentAllNpcIDList with the List<ulong> found at index 3.
		obj.CurrentAllNpcIDList = LuaScriptMgr.GetNetObject<List<ulong>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_List_GoldTreasure_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_GoldTreasure_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_GoldTreasure_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces the gold treasure drop list with the List<items> at index 3.
		obj.List_GoldTreasure_DropData = LuaScriptMgr.GetNetObject<List<items>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_List_SilverTreasure_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_SilverTreasure_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_SilverTreasure_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Same as the gold list, for the silver treasure drops.
		obj.List_SilverTreasure_DropData = LuaScriptMgr.GetNetObject<List<items>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_List_Other_DropData(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name List_Other_DropData");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index List_Other_DropData on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Same again for List_Other_DropData.
		obj.List_Other_DropData = LuaScriptMgr.GetNetObject<List<items>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_HeroExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name HeroExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index HeroExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// HeroExp takes the Lua number truncated to int.
		obj.HeroExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_RoleExp(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name RoleExp");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index RoleExp on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// RoleExp, truncated to int like HeroExp.
		obj.RoleExp = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Money(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Money");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Money on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Money truncated to int, so 99.99 is stored as 99.
		obj.Money = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Score(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Score");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Score on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Score truncated to int.
		obj.Score = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_listStarID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listStarID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listStarID on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces listStarID with the List<int> at index 3.
		obj.listStarID = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_listGetItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listGetItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listGetItems on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces listGetItems with a List<int>.
		obj.listGetItems = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_listGetItemsNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name listGetItemsNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index listGetItemsNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces listGetItemsNum with a List<int>; this setter does not check its length against
		// listGetItems.
		obj.listGetItemsNum = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ListScoreItems(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ListScoreItems");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ListScoreItems on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces ListScoreItems with a List<int>.
		obj.ListScoreItems = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ListScoreItemsNum(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name ListScoreItemsNum");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index ListScoreItemsNum on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces ListScoreItemsNum with a List<int>; nothing here matches its length to
		// ListScoreItems.
		obj.ListScoreItemsNum = LuaScriptMgr.GetNetObject<List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleLevelBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleLevelBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleLevelBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// roleLevelBefore receives the truncated int.
		obj.roleLevelBefore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// roleExpBefore receives the truncated int.
		obj.roleExpBefore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_roleUpExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name roleUpExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index roleUpExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// roleUpExpBefore receives the truncated int.
		obj.roleUpExpBefore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroLevelBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroLevelBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroLevelBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces heroLevelBefore with a Dictionary<ulong, int>, keyed by ulong like
		// CurrentAllNpcIDList entries.
		obj.heroLevelBefore = LuaScriptMgr.GetNetObject<Dictionary<ulong, int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces heroExpBefore with a Dictionary<ulong, int>.
		obj.heroExpBefore = LuaScriptMgr.GetNetObject<Dictionary<ulong, int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_heroUpExpBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name heroUpExpBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index heroUpExpBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces heroUpExpBefore with a Dictionary<ulong, int>.
		obj.heroUpExpBefore = LuaScriptMgr.GetNetObject<Dictionary<ulong, int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_levelDataBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name levelDataBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index levelDataBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces levelDataBefore with the instance_level at index 3.
		obj.levelDataBefore = LuaScriptMgr.GetNetObject<instance_level>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MoneyBefore(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name MoneyBefore");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index MoneyBefore on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// MoneyBefore receives the truncated int.
		obj.MoneyBefore = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LUA_ONRETURN_CHAPTER_REWARD_MESSAGE(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LUA_ONRETURN_CHAPTER_REWARD_MESSAGE");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LUA_ONRETURN_CHAPTER_REWARD_MESSAGE on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// GetString reads the Lua value at index 3 as a C# string for this message field.
		obj.LUA_ONRETURN_CHAPTER_REWARD_MESSAGE = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LUA_OnGetuSe_gold_award_s2c(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name LUA_OnGetuSe_gold_award_s2c");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index LUA_OnGetuSe_gold_award_s2c on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// The same string read as the chapter reward message, stored in
		// LUA_OnGetuSe_gold_award_s2c.
		obj.LUA_OnGetuSe_gold_award_s2c = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Dict_NormalLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_NormalLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_NormalLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces Dict_NormalLevel with the Dictionary<int, List<Protoinstance_level>> at index
		// 3.
		obj.Dict_NormalLevel = LuaScriptMgr.GetNetObject<Dictionary<int, List<Protoinstance_level>>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Dict_HardLevel(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Dict_HardLevel");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Dict_HardLevel on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces Dict_HardLevel with a dictionary of the same shape as Dict_NormalLevel.
		obj.Dict_HardLevel = LuaScriptMgr.GetNetObject<Dictionary<int, List<Protoinstance_level>>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_PlayAgain(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name PlayAgain");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index PlayAgain on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// GetBoolean reads index 3 as a C# bool for PlayAgain.
		obj.PlayAgain = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bLevelEnd(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name bLevelEnd");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index bLevelEnd on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// bLevelEnd is read as a bool the same way.
		obj.bLevelEnd = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_KB_OpenScenIdList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name KB_OpenScenIdList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index KB_OpenScenIdList on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces KB_OpenScenIdList with the List<uint> at index 3.
		obj.KB_OpenScenIdList = LuaScriptMgr.GetNetObject<List<uint>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_CurrentGameLevelID(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name CurrentGameLevelID");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index CurrentGameLevelID on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// CurrentGameLevelID receives the truncated int, so 1001.0 stores 1001.
		obj.CurrentGameLevelID = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Awardid(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name Awardid");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index Awardid on a nil value");
			}
		}

		GameLevelManager obj = (GameLevelManager)o;
		// Replaces Awardid with the List<ushort> at index 3.
		obj.Awardid = LuaScriptMgr.GetNetObject<List<ushort>>(L, 3);
		return 0;
	}

	/// <summary>
	/// Forwards to ContainsAward, whose parameter is a plain object. GetVarObject turns index 2
	/// into an object with no type required here, and the bool result is pushed back as one value.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ContainsAward(IntPtr L)
	{
		// The expected count includes self. mgr:ContainsAward(x) puts 2 values on the stack and
		// passes, while mgr.ContainsAward(x) has only 1 and fails the count check.
		LuaScriptMgr.CheckArgsCount(L, 2);
		// Method callbacks fetch self with GetNetObject instead of the GetLuaObject checks the
		// field accessors use, so they carry none of the field-specific error messages.
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		object arg0 = LuaScriptMgr.GetVarObject(L, 2);
		bool o = obj.ContainsAward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Forwards the int at index 2, truncated from the Lua number, to NewLoadSecen. It returns 0
	/// because the C# method is void.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int NewLoadSecen(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.NewLoadSecen(arg0);
		return 0;
	}

	/// <summary>
	/// Calls CheckHasAward with the int at index 2 and pushes its bool answer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CheckHasAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.CheckHasAward(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to AddAward and returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddAward(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.AddAward(arg0);
		return 0;
	}

	/// <summary>
	/// Looks up an instance_level through GetLevelInfo with the int at index 2 and pushes the
	/// result with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevelInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		instance_level o = obj.GetLevelInfo(arg0);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Takes two ints after self, so mgr:GetChapterLevelList(a, b) puts a at index 2 and b at index
	/// 3. They are passed on in that order, and the List&lt;Protoinstance_level&gt; result is
	/// pushed with PushObject.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterLevelList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		List<Protoinstance_level> o = obj.GetChapterLevelList(arg0, arg1);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	/// <summary>
	/// Self is the only argument, so the count is 1. The bool from JudgeBlackMolingLevel is pushed
	/// back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeBlackMolingLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		bool o = obj.JudgeBlackMolingLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Same shape as JudgeBlackMolingLevel, returning the bool from JudgeActivityLevel.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int JudgeActivityLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		bool o = obj.JudgeActivityLevel();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Runs initAllGameLevelContent on the manager. It takes only self and pushes nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initAllGameLevelContent(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		obj.initAllGameLevelContent();
		return 0;
	}

	/// <summary>
	/// Calls reset on the manager, taking only self and pushing nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int reset(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		obj.reset();
		return 0;
	}

	/// <summary>
	/// Calls ClearGameLevel on the manager, taking only self and pushing nothing.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ClearGameLevel(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		obj.ClearGameLevel();
		return 0;
	}

	/// <summary>
	/// Passes the int at index 2 to GetChapterScore and pushes the int score.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterScore(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChapterScore(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to GetChapterCurrentStarNum and pushes its int count.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterCurrentStarNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChapterCurrentStarNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to GetChapterCurrentStarByChapterId and pushes its int result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterCurrentStarByChapterId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChapterCurrentStarByChapterId(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to GetChapterTotalStarNum and pushes the int total.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetChapterTotalStarNum(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.GetChapterTotalStarNum(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to isOpenChapter and pushes the bool it returns.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int isOpenChapter(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.isOpenChapter(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// IsHaveStar returns an int, not a bool, so Lua receives a number. In Lua 0 counts as true, so
	/// scripts must compare the value rather than use it directly as a condition.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHaveStar(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int o = obj.IsHaveStar(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	/// <summary>
	/// Passes the int at index 2 to IsOpenStage and pushes its bool result.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsOpenStage(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		GameLevelManager obj = LuaScriptMgr.GetNetObject<GameLevelManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool o = obj.IsOpenStage(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}
}
