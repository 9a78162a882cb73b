/*
 * Exposes the C# type MSG_KEY_VALUE to Lua scripts through LuaInterface. Register installs a
 * library named MSG_KEY_VALUE whose methods come from regs and whose get-only fields come from
 * fields. Each field entry points at a static getter further down, which pushes one member of
 * MSG_KEY_VALUE onto the Lua stack as an int and reports one return value. New builds an instance
 * only when Lua passes no arguments, and GetClassType hands back the System.Type so scripts can
 * refer to the C# type itself. The class keeps no state beyond these two static tables, so
 * Register must run on a Lua state before any script touches MSG_KEY_VALUE.
 */
using System;
using LuaInterface;

public class MSG_KEY_VALUEWrap
{
	/// <summary>
	/// Method table handed to RegisterLib, where each LuaMethod pairs the name Lua scripts call
	/// with the static callback that runs. Unlike fields it is public, so other code can read it.
	/// Adding a method means adding an entry here and also a callback with the LuaCSFunction shape.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateMSG_KEY_VALUE),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Field table for RegisterLib, where each entry gives a Lua-visible name, its getter and its
	/// setter. Every setter here is null, so these fields are registered as get-only. Scripts look
	/// fields up by the exact string, so the name must match it, including spelling and case. A new
	/// key needs a line here and a matching get_ callback below.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("KEY_GENDER", get_KEY_GENDER, null),
		new LuaField("KEY_VIP", get_KEY_VIP, null),
		new LuaField("KEY_EMBLEM_ICON", get_KEY_EMBLEM_ICON, null),
		new LuaField("KEY_LEVEL", get_KEY_LEVEL, null),
		new LuaField("KEY_PACKSIZE", get_KEY_PACKSIZE, null),
		new LuaField("KEY_GRADE", get_KEY_GRADE, null),
		new LuaField("KEY_GENIUS_ID", get_KEY_GENIUS_ID, null),
		new LuaField("KEY_GENIUS_LEVEL", get_KEY_GENIUS_LEVEL, null),
		new LuaField("KEY_EXP", get_KEY_EXP, null),
		new LuaField("KEY_UP_EXP", get_KEY_UP_EXP, null),
		new LuaField("KEY_HERO_PROTOID", get_KEY_HERO_PROTOID, null),
		new LuaField("KEY_PHYSICAL", get_KEY_PHYSICAL, null),
		new LuaField("KEY_PHYSICAL_MAX", get_KEY_PHYSICAL_MAX, null),
		new LuaField("KEY_HPMAX", get_KEY_HPMAX, null),
		new LuaField("KEY_ATTACK_LOW", get_KEY_ATTACK_LOW, null),
		new LuaField("KEY_ATTACK_HIGH", get_KEY_ATTACK_HIGH, null),
		new LuaField("KEY_DEFENCE", get_KEY_DEFENCE, null),
		new LuaField("KEY_CRITICAL_DAMAGE", get_KEY_CRITICAL_DAMAGE, null),
		new LuaField("KEY_CRITICAL_RATE", get_KEY_CRITICAL_RATE, null),
		new LuaField("KEY_DAMAGE_ADD", get_KEY_DAMAGE_ADD, null),
		new LuaField("KEY_DAMAGE_REDUCE", get_KEY_DAMAGE_REDUCE, null),
		new LuaField("KEY_ATTACK_TYPE", get_KEY_ATTACK_TYPE, null),
		new LuaField("KEY_ATTACK", get_KEY_ATTACK, null),
		new LuaField("KEY_ATTACK_ANGER_ADD", get_KEY_ATTACK_ANGER_ADD, null),
		new LuaField("KEY_BEATTACK_ANGER_ADD", get_KEY_BEATTACK_ANGER_ADD, null),
		new LuaField("KEY_MOVE_SPEED", get_KEY_MOVE_SPEED, null),
		new LuaField("KEY_OR_SPIKESFLOOR_REDUCE", get_KEY_OR_SPIKESFLOOR_REDUCE, null),
		new LuaField("KEY_OR_PRESSURE_REDUCE", get_KEY_OR_PRESSURE_REDUCE, null),
		new LuaField("KEY_OR_FLOORSAND_REDUCE", get_KEY_OR_FLOORSAND_REDUCE, null),
		new LuaField("KEY_OR_FLOORICE_REDUCE", get_KEY_OR_FLOORICE_REDUCE, null),
		new LuaField("KEY_OR_BOX_ADD_HP_ERCENT", get_KEY_OR_BOX_ADD_HP_ERCENT, null),
		new LuaField("KEY_OR_UPLADDER_SPEED_PERCENT", get_KEY_OR_UPLADDER_SPEED_PERCENT, null),
		new LuaField("KEY_OR_UPLADDER_SPEED_ADD_HP", get_KEY_OR_UPLADDER_SPEED_ADD_HP, null),
		new LuaField("KEY_OR_TRANSFORMBOARD_ADD_HP", get_KEY_OR_TRANSFORMBOARD_ADD_HP, null),
		new LuaField("KEY_OR_TRANSMIT_ADD_HP", get_KEY_OR_TRANSMIT_ADD_HP, null),
		new LuaField("KEY_FIGHT", get_KEY_FIGHT, null),
		new LuaField("KEY_VIP_CHARGEGOLD", get_KEY_VIP_CHARGEGOLD, null),
		new LuaField("KEY_LIANZHAO", get_KEY_LIANZHAO, null),
		new LuaField("KEY_EXTRA_SCORE", get_KEY_EXTRA_SCORE, null),
		new LuaField("KEY_WEAK_TIME", get_KEY_WEAK_TIME, null),
		new LuaField("KEY_REBORN_TIME", get_KEY_REBORN_TIME, null),
		new LuaField("KEY_SKILL_DAMAGE", get_KEY_SKILL_DAMAGE, null),
		new LuaField("KEY_HERO_SUIT", get_KEY_HERO_SUIT, null),
		new LuaField("KEY_ITEM_EQUIPID", get_KEY_ITEM_EQUIPID, null),
		new LuaField("KEY_GOLD", get_KEY_GOLD, null),
		new LuaField("KEY_MONEY", get_KEY_MONEY, null),
		new LuaField("KEY_CURHERO_ID", get_KEY_CURHERO_ID, null),
		new LuaField("KEY_HERO_IMPROVE_STONE", get_KEY_HERO_IMPROVE_STONE, null),
		new LuaField("KEY_CREATE_TIME", get_KEY_CREATE_TIME, null),
		new LuaField("KEY_NAME", get_KEY_NAME, null),
		new LuaField("KEY_GUILDNAME", get_KEY_GUILDNAME, null),
		new LuaField("KEY_UPGRADE_SLOTS", get_KEY_UPGRADE_SLOTS, null),
		new LuaField("KEY_CHANGENAME", get_KEY_CHANGENAME, null),
		new LuaField("KEY_ZHIYAOHUI", get_KEY_ZHIYAOHUI, null),
		new LuaField("KEY_FENMINGBI", get_KEY_FENMINGBI, null),
		new LuaField("KEY_Bcoin", get_KEY_Bcoin, null),
		new LuaField("KEY_GUIDE_ID", get_KEY_GUIDE_ID, null),
	};

	/// <summary>
	/// The attribute marks this static method as one that native code may call back into.
	/// Ahead-of-time compiled Mono and IL2CPP targets require this for methods handed to Lua as a
	/// LuaCSFunction.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateMSG_KEY_VALUE(IntPtr L)
	{
		// On entry to a C function, lua_gettop gives the number of values on the stack, which is
		// the number of arguments Lua passed.
		int count = LuaDLL.lua_gettop(L);

		// Only the empty call is accepted. MSG_KEY_VALUE.New() arrives with count 0 and yields one
		// object. The colon form MSG_KEY_VALUE:New() passes the library table as an argument, so
		// count is 1 and the call is rejected, as is New(5).
		if (count == 0)
		{
			MSG_KEY_VALUE obj = new MSG_KEY_VALUE();
			// PushObject puts the new instance on the stack, and returning 1 tells Lua that one
			// result was pushed.
			LuaScriptMgr.PushObject(L, obj);
			return 1;
		}
		else
		{
			// luaL_error reports a Lua error with this message to the calling script, so a bad
			// call shows up as a script error rather than a C# exception.
			LuaDLL.luaL_error(L, "invalid arguments to method: MSG_KEY_VALUE.New");
		}

		// No results are pushed here; this return gives every path through the method an int
		// result.
		return 0;
	}

	/// <summary>
	/// Returns the System.Type of MSG_KEY_VALUE as the single result and ignores any arguments, so
	/// Lua code can pass the type to C# APIs that take a Type.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(MSG_KEY_VALUE));
		return 1;
	}

	/// <summary>
	/// Installs the library on the given state under the global name MSG_KEY_VALUE, linking regs
	/// and fields to the type and naming System.Object as its base. Until this runs for a state,
	/// none of the callbacks in this class can be reached from that state's scripts.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "MSG_KEY_VALUE", typeof(MSG_KEY_VALUE), regs, fields, "System.Object");
	}

	/// <summary>
	/// Each get_ callback has this shape: it reads one member of MSG_KEY_VALUE, casts it to int so
	/// the int overload of Push is chosen and Lua receives a number, pushes it and returns 1.
	/// Arguments on the stack are ignored, so reading MSG_KEY_VALUE.KEY_GENDER gives the same
	/// number on every read.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GENDER(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GENDER);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_VIP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_VIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_EMBLEM_ICON(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_EMBLEM_ICON);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_LEVEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_PACKSIZE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_PACKSIZE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GRADE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GRADE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GENIUS_ID(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GENIUS_ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GENIUS_LEVEL(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GENIUS_LEVEL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_EXP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_UP_EXP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_UP_EXP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_HERO_PROTOID(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_HERO_PROTOID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_PHYSICAL(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_PHYSICAL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_PHYSICAL_MAX(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_PHYSICAL_MAX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_HPMAX(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_HPMAX);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ATTACK_LOW(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ATTACK_LOW);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ATTACK_HIGH(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ATTACK_HIGH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_DEFENCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_DEFENCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_CRITICAL_DAMAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_CRITICAL_DAMAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_CRITICAL_RATE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_CRITICAL_RATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_DAMAGE_ADD(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_DAMAGE_ADD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_DAMAGE_REDUCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_DAMAGE_REDUCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ATTACK_TYPE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ATTACK_TYPE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ATTACK(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ATTACK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ATTACK_ANGER_ADD(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ATTACK_ANGER_ADD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_BEATTACK_ANGER_ADD(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_BEATTACK_ANGER_ADD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_MOVE_SPEED(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_MOVE_SPEED);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_SPIKESFLOOR_REDUCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_SPIKESFLOOR_REDUCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_PRESSURE_REDUCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_PRESSURE_REDUCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_FLOORSAND_REDUCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_FLOORSAND_REDUCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_FLOORICE_REDUCE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_FLOORICE_REDUCE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_BOX_ADD_HP_ERCENT(IntPtr L)
	{
		// The Lua field name repeats the C# member name exactly, so scripts must use
		// KEY_OR_BOX_ADD_HP_ERCENT as it is spelled in fields.
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_BOX_ADD_HP_ERCENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_UPLADDER_SPEED_PERCENT(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_UPLADDER_SPEED_PERCENT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_UPLADDER_SPEED_ADD_HP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_UPLADDER_SPEED_ADD_HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_TRANSFORMBOARD_ADD_HP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_TRANSFORMBOARD_ADD_HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_OR_TRANSMIT_ADD_HP(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_OR_TRANSMIT_ADD_HP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_FIGHT(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_FIGHT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_VIP_CHARGEGOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_VIP_CHARGEGOLD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_LIANZHAO(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_LIANZHAO);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_EXTRA_SCORE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_EXTRA_SCORE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_WEAK_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_WEAK_TIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_REBORN_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_REBORN_TIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_SKILL_DAMAGE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_SKILL_DAMAGE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_HERO_SUIT(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_HERO_SUIT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ITEM_EQUIPID(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ITEM_EQUIPID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GOLD(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GOLD);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_MONEY(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_MONEY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_CURHERO_ID(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_CURHERO_ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_HERO_IMPROVE_STONE(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_HERO_IMPROVE_STONE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_CREATE_TIME(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_CREATE_TIME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_NAME(IntPtr L)
	{
		// KEY_NAME pushes the key's int value, not a name string; every getter here deals only
		// with key numbers.
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_NAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GUILDNAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GUILDNAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_UPGRADE_SLOTS(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_UPGRADE_SLOTS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_CHANGENAME(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_CHANGENAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_ZHIYAOHUI(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_ZHIYAOHUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_FENMINGBI(IntPtr L)
	{
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_FENMINGBI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_Bcoin(IntPtr L)
	{
		// Lua field names are case-sensitive, so scripts read this one as KEY_Bcoin, matching the
		// string given in fields.
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_Bcoin);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_KEY_GUIDE_ID(IntPtr L)
	{
		// Last getter. A new key needs a callback in this same form and an entry in fields, or Lua
		// will not see it.
		LuaScriptMgr.Push(L, (int)MSG_KEY_VALUE.KEY_GUIDE_ID);
		return 1;
	}
}
