/*
 * Binds the BagManager class to Lua through LuaInterface so scripts can construct it, call its
 * methods and read or write its fields. The regs and fields tables pair each Lua-visible name with
 * a static callback, and Register hands both tables to LuaScriptMgr.RegisterLib. Every method
 * callback checks the argument count, takes the BagManager from stack slot 1, reads further
 * arguments from slot 2 onward, calls the instance method and returns how many values it pushed.
 * Field getters and setters resolve the object at slot 1 first, and setters take the new value
 * from slot 3.
 */
using System;
using LuaInterface;

public class BagManagerWrap
{
	/// <summary>
	/// Method table read by Register. Each string is the name Lua code calls, so a BagManager
	/// method is reachable from scripts only once it has an entry here and a matching static
	/// callback below. New is the Lua name for _CreateBagManager, and GetClassType has no
	/// BagManager counterpart.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("GetAllBagWeight", GetAllBagWeight),
		new LuaMethod("AddItemInBag", AddItemInBag),
		new LuaMethod("initRelicIcon", initRelicIcon),
		new LuaMethod("initRelicBg", initRelicBg),
		new LuaMethod("InitList", InitList),
		new LuaMethod("GetReorganizitionBoxWeight", GetReorganizitionBoxWeight),
		new LuaMethod("GetWeaponTwoIndex", GetWeaponTwoIndex),
		new LuaMethod("GetIndex", GetIndex),
		new LuaMethod("GetCountName", GetCountName),
		new LuaMethod("RandomItem", RandomItem),
		new LuaMethod("PutInBag", PutInBag),
		new LuaMethod("PutInBox", PutInBox),
		new LuaMethod("FindCountInList", FindCountInList),
		new LuaMethod("FindCountInDic", FindCountInDic),
		new LuaMethod("IsHaveItem", IsHaveItem),
		new LuaMethod("AddBagItemInfo", AddBagItemInfo),
		new LuaMethod("AddEquipAdditionUseTime", AddEquipAdditionUseTime),
		new LuaMethod("ListWeaponId", ListWeaponId),
		new LuaMethod("GetWeaponForSaveIndex", GetWeaponForSaveIndex),
		new LuaMethod("GetSavePeopleList", GetSavePeopleList),
		new LuaMethod("ItemCount", ItemCount),
		new LuaMethod("GetWeaponTwo", GetWeaponTwo),
		new LuaMethod("ListWeaponTwoId", ListWeaponTwoId),
		new LuaMethod("reset", reset),
		new LuaMethod("New", _CreateBagManager),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Property table: each entry supplies the getter and setter callbacks for one BagManager
	/// member. skill_additional_Weight gets a null setter, so Lua can read it but this class offers
	/// no callback that assigns it. A field added to BagManager stays hidden from Lua until a pair
	/// is listed here.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("relicBgDic", get_relicBgDic, set_relicBgDic),
		new LuaField("relicIconDic", get_relicIconDic, set_relicIconDic),
		new LuaField("relicsDic", get_relicsDic, set_relicsDic),
		new LuaField("relicsOnDesk", get_relicsOnDesk, set_relicsOnDesk),
		new LuaField("reorganizitionBox", get_reorganizitionBox, set_reorganizitionBox),
		new LuaField("boxEquipList", get_boxEquipList, set_boxEquipList),
		new LuaField("boxItemList", get_boxItemList, set_boxItemList),
		new LuaField("starMineralList", get_starMineralList, set_starMineralList),
		new LuaField("boxWeight", get_boxWeight, set_boxWeight),
		new LuaField("relicesWeight", get_relicesWeight, set_relicesWeight),
		new LuaField("resultGetItemCount", get_resultGetItemCount, set_resultGetItemCount),
		new LuaField("mostBoxWeight", get_mostBoxWeight, set_mostBoxWeight),
		new LuaField("mostBagWeight", get_mostBagWeight, set_mostBagWeight),
		new LuaField("beGoodAtEquip", get_beGoodAtEquip, set_beGoodAtEquip),
		new LuaField("skill_additional_Weight", get_skill_additional_Weight, null),
	};

	/// <summary>
	/// MonoPInvokeCallback lets this static method be invoked from native Lua code through a
	/// LuaCSFunction delegate on ahead-of-time compiled platforms. Every callback in this class
	/// carries the attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateBagManager(IntPtr L)
	{
		// lua_gettop gives the number of values on the stack, which here is the number of
		// arguments passed. BagManager.New() yields 0 and builds a fresh object with the
		// parameterless constructor. BagManager.New(5) yields 1 and falls through to the error.
		int count = LuaDLL.lua_gettop(L);

		if (count == 0)
		{
			BagManager obj = new BagManager();
			LuaScriptMgr.Push(L, obj);
			// Returning 1 tells Lua that one result, the new object, was left on the stack. This
			// is the convention every callback here follows: the return value is the count of
			// values pushed.
			return 1;
		}

		// luaL_error raises a Lua error and does not return normally, so the return 0 after it
		// only satisfies the C# compiler.
		LuaDLL.luaL_error(L, "invalid arguments to method: BagManager.New");
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		// Pushes the System.Type for BagManager. Any arguments on the stack are ignored, and no
		// count check is made.
		LuaScriptMgr.Push(L, typeof(BagManager));
		return 1;
	}

	public static void Register(IntPtr L)
	{
		// Registers the library under the global name BagManager with both tables. The last
		// argument names the base type as text in .NET's generic naming form, where `1 marks a
		// type with one type parameter.
		LuaScriptMgr.RegisterLib(L, "BagManager", typeof(BagManager), regs, fields, "Singleton`1[BagManager]");
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relicBgDic(IntPtr L)
	{
		// Slot 1 holds the object being indexed. For obj.relicBgDic in Lua that is obj, and
		// GetLuaObject maps it back to the C# object or returns null.
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		// The error message depends on the Lua type of slot 1. A table gives "unknown member
		// name", and any other type, nil included, gives "attempt to index ... on a nil value".
		// Every getter and setter below repeats this check with its own member name.
		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicBgDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicBgDic on a nil value");
			}
		}

		// Reached only when o is non-null, because luaL_error does not return. A non-null object
		// that is not a BagManager makes this cast throw InvalidCastException.
		BagManager obj = (BagManager)o;
		// Collection fields are pushed with PushObject. The int and bool fields, from boxWeight
		// onward, use Push instead.
		LuaScriptMgr.PushObject(L, obj.relicBgDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relicIconDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicIconDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicIconDic on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.PushObject(L, obj.relicIconDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relicsDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicsDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicsDic on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.PushObject(L, obj.relicsDic);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relicsOnDesk(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicsOnDesk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicsOnDesk on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// relicsOnDesk is a List<int> rather than a dictionary, but it is pushed the same way
		// through PushObject.
		LuaScriptMgr.PushObject(L, obj.relicsOnDesk);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_reorganizitionBox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reorganizitionBox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reorganizitionBox on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// reorganizitionBox has the Dictionary<int, BagItemInfo> type that FindCountInDic reads
		// from slot 3. The value pushed here can therefore be handed straight to that method.
		LuaScriptMgr.PushObject(L, obj.reorganizitionBox);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxEquipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxEquipList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxEquipList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.PushObject(L, obj.boxEquipList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxItemList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.PushObject(L, obj.boxItemList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_starMineralList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name starMineralList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index starMineralList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.PushObject(L, obj.starMineralList);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_boxWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// boxWeight is an int and Push hands it to Lua as a number. A whole value read here and
		// written back through set_boxWeight comes back unchanged.
		LuaScriptMgr.Push(L, obj.boxWeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_relicesWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicesWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicesWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.Push(L, obj.relicesWeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_resultGetItemCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name resultGetItemCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index resultGetItemCount on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.Push(L, obj.resultGetItemCount);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mostBoxWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mostBoxWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mostBoxWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.Push(L, obj.mostBoxWeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mostBagWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mostBagWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mostBagWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.Push(L, obj.mostBagWeight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_beGoodAtEquip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beGoodAtEquip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beGoodAtEquip on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		LuaScriptMgr.Push(L, obj.beGoodAtEquip);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_skill_additional_Weight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name skill_additional_Weight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index skill_additional_Weight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// There is no set_skill_additional_Weight, so this getter is the only access Lua has to
		// the member.
		LuaScriptMgr.Push(L, obj.skill_additional_Weight);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relicBgDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicBgDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicBgDic on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// Slot 3 is the value in an assignment obj.relicBgDic = v. This follows the object, key,
		// value order of Lua's __newindex, and slot 2, the key, is not read. The value is taken as
		// a Dictionary<int, int> through GetNetObject.
		obj.relicBgDic = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, int>>(L, 3);
		// A setter leaves nothing on the stack, so it returns 0.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relicIconDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicIconDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicIconDic on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.relicIconDic = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relicsDic(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicsDic");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicsDic on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.relicsDic = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relicsOnDesk(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicsOnDesk");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicsOnDesk on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// relicsOnDesk is read as a List<int>, unlike the three dictionary setters above. Lua must
		// therefore supply a list for this member, not a dictionary.
		obj.relicsOnDesk = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_reorganizitionBox(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name reorganizitionBox");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index reorganizitionBox on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// This setter reads a Dictionary<int, BagItemInfo>. That is the same type the
		// reorganizitionBox getter pushes, so a value read there can be assigned back here.
		obj.reorganizitionBox = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, BagItemInfo>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxEquipList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxEquipList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxEquipList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.boxEquipList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxItemList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxItemList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxItemList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.boxItemList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_starMineralList(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name starMineralList");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index starMineralList on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.starMineralList = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_boxWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name boxWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index boxWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// GetNumber returns a double, and the cast to Int32 truncates toward zero. Assigning 12.9
		// stores 12, and assigning -2.5 stores -2. The relicesWeight, resultGetItemCount,
		// mostBoxWeight and mostBagWeight setters convert the same way.
		obj.boxWeight = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_relicesWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name relicesWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index relicesWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.relicesWeight = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_resultGetItemCount(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name resultGetItemCount");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index resultGetItemCount on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.resultGetItemCount = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mostBoxWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mostBoxWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mostBoxWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.mostBoxWeight = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mostBagWeight(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name mostBagWeight");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index mostBagWeight on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		obj.mostBagWeight = (System.Int32)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_beGoodAtEquip(IntPtr L)
	{
		object o = LuaScriptMgr.GetLuaObject(L, 1);

		if (o == null)
		{
			LuaTypes t = LuaDLL.lua_type(L, 1);

			if (t == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name beGoodAtEquip");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index beGoodAtEquip on a nil value");
			}
		}

		BagManager obj = (BagManager)o;
		// beGoodAtEquip is read with GetBoolean rather than a number conversion. This matches its
		// getter, which pushes the bool with Push.
		obj.beGoodAtEquip = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetAllBagWeight(IntPtr L)
	{
		// The count includes self. A colon call bag:GetAllBagWeight() passes one value and passes
		// the check, while bag.GetAllBagWeight() passes none and fails it.
		LuaScriptMgr.CheckArgsCount(L, 1);
		// GetNetObject reads slot 1 as the BagManager instance the method runs on. Every method
		// callback below starts the same way.
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int o = obj.GetAllBagWeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddItemInBag(IntPtr L)
	{
		// Four values are expected: self plus three arguments in slots 2, 3 and 4, read as int,
		// bool and int in that order. For bag:AddItemInBag(1001, true, 2), the call becomes
		// AddItemInBag(1001, true, 2).
		LuaScriptMgr.CheckArgsCount(L, 4);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		bool arg1 = LuaScriptMgr.GetBoolean(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		obj.AddItemInBag(arg0, arg1, arg2);
		// AddItemInBag has no result, so nothing is pushed and Lua receives no values.
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initRelicIcon(IntPtr L)
	{
		// initRelicIcon, initRelicBg and InitList take only self, so each checks for a count of
		// one and returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		obj.initRelicIcon();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int initRelicBg(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		obj.initRelicBg();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int InitList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		obj.InitList();
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetReorganizitionBoxWeight(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int o = obj.GetReorganizitionBoxWeight();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeaponTwoIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// The (int) cast drops any fraction of the Lua number. Passing 7.8 sends 7 to
		// GetWeaponTwoIndex, and the other int arguments below are converted the same way.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The list argument goes through GetNetObject<List<int>>. Lua can pass a list obtained
		// from C#, such as the result of ListWeaponId or the value of the boxEquipList getter.
		System.Collections.Generic.List<int> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		int o = obj.GetWeaponTwoIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		int o = obj.GetIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCountName(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetCountName takes self plus one int and returns an int, pushed to Lua as a number.
		int o = obj.GetCountName(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RandomItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// RandomItem takes no argument beyond self. Its int result is pushed as the single return
		// value.
		int o = obj.RandomItem();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutInBag(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// PutInBag reads two ints from slots 2 and 3, so it checks for a count of 3. PutInBox
		// below reads a single int from slot 2 and checks for 2.
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		obj.PutInBag(arg0, arg1);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int PutInBox(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		obj.PutInBox(arg0);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindCountInList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		int o = obj.FindCountInList(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int FindCountInDic(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// The dictionary argument can be the value returned by the reorganizitionBox getter, which
		// has the same Dictionary<int, BagItemInfo> type.
		System.Collections.Generic.Dictionary<int, BagItemInfo> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.Dictionary<int, BagItemInfo>>(L, 3);
		int o = obj.FindCountInDic(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IsHaveItem(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// IsHaveItem's bool result is pushed with Push and arrives in Lua as a boolean.
		bool o = obj.IsHaveItem(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddBagItemInfo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 4);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		int arg1 = (int)LuaScriptMgr.GetNumber(L, 3);
		int arg2 = (int)LuaScriptMgr.GetNumber(L, 4);
		// Three ints from slots 2 to 4 form the call. The returned BagItemInfo goes out through
		// PushObject, the same path used for the collection fields.
		BagItemInfo o = obj.AddBagItemInfo(arg0, arg1, arg2);
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddEquipAdditionUseTime(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// AddEquipAdditionUseTime takes nothing beyond self but still hands an int result back to
		// Lua.
		int o = obj.AddEquipAdditionUseTime();
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ListWeaponId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// The returned List<int> is pushed with PushObject. That is the form GetIndex,
		// GetWeaponTwoIndex, GetWeaponTwo and GetWeaponForSaveIndex read from slot 3 through
		// GetNetObject.
		System.Collections.Generic.List<int> o = obj.ListWeaponId();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeaponForSaveIndex(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		System.Collections.Generic.List<int> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		int o = obj.GetWeaponForSaveIndex(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSavePeopleList(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// GetSavePeopleList follows the ListWeaponId pattern: self only in, one List<int> out
		// through PushObject.
		System.Collections.Generic.List<int> o = obj.GetSavePeopleList();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ItemCount(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 2);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// ItemCount has the same shape as GetCountName: self plus one int in, one int out.
		int o = obj.ItemCount(arg0);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetWeaponTwo(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 3);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		int arg0 = (int)LuaScriptMgr.GetNumber(L, 2);
		// GetWeaponTwo reads its list argument like GetWeaponTwoIndex does. A list from
		// ListWeaponTwoId or ListWeaponId fits that slot.
		System.Collections.Generic.List<int> arg1 = LuaScriptMgr.GetNetObject<System.Collections.Generic.List<int>>(L, 3);
		int o = obj.GetWeaponTwo(arg0, arg1);
		LuaScriptMgr.Push(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ListWeaponTwoId(IntPtr L)
	{
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		// ListWeaponTwoId returns its list through PushObject, matching ListWeaponId.
		System.Collections.Generic.List<int> o = obj.ListWeaponTwoId();
		LuaScriptMgr.PushObject(L, o);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int reset(IntPtr L)
	{
		// reset takes only self and pushes nothing, so the callback returns 0.
		LuaScriptMgr.CheckArgsCount(L, 1);
		BagManager obj = LuaScriptMgr.GetNetObject<BagManager>(L, 1);
		obj.reset();
		return 0;
	}
}
