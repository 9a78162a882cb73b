/*
 * Exposes the NewcomerGuideAnimation component to Lua scripts through LuaInterface. Register hands
 * the method table regs and the member table fields to LuaScriptMgr under the Lua name
 * "NewcomerGuideAnimation". Every callback reads its arguments from the Lua stack and returns how
 * many values it pushed back. Instance accessors take the target object from stack slot 1, and
 * setters take the new value from slot 3. Static accessors read or write class-level members and
 * ignore the object slot, and scripts cannot create instances because New only raises an error.
 */
using LuaInterface;

public class NewcomerGuideAnimationWrap
{
	/// <summary>
	/// Methods callable from Lua, keyed by their Lua-visible names; "New" is routed to a callback
	/// that always raises an error, so scripts must obtain objects some other way.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("Initialize", Initialize),
		new LuaMethod("HANDNEWGULID", HANDNEWGULID),
		new LuaMethod("New", _CreateNewcomerGuideAnimation),
		new LuaMethod("GetClassType", GetClassType),
	};
	
	/// <summary>
	/// Each entry pairs a Lua member name with a getter and an optional setter; entries whose
	/// setter is null have no assignment callback in this wrapper (the six constants and
	/// currState).
	/// </summary>
	private static LuaField[] fields = new LuaField[]
	{
		new LuaField("NONE", get_NONE, null),
		new LuaField("START", get_START, null),
		new LuaField("PLOT", get_PLOT, null),
		new LuaField("PLAYANIMATOR", get_PLAYANIMATOR, null),
		new LuaField("END", get_END, null),
		new LuaField("ENDANIMATION", get_ENDANIMATION, null),
		new LuaField("PLOT_EVENT", get_PLOT_EVENT, set_PLOT_EVENT),
		new LuaField("ENTER_ANIMATION", get_ENTER_ANIMATION, set_ENTER_ANIMATION),
		new LuaField("END_PLAYANIMATION", get_END_PLAYANIMATION, set_END_PLAYANIMATION),
		new LuaField("END_EVENT", get_END_EVENT, set_END_EVENT),
		new LuaField("FIRST_STORY_PLAYOVER", get_FIRST_STORY_PLAYOVER, set_FIRST_STORY_PLAYOVER),
		new LuaField("startStateCameraPath", get_startStateCameraPath, set_startStateCameraPath),
		new LuaField("playaniStateCameraPath", get_playaniStateCameraPath, set_playaniStateCameraPath),
		new LuaField("_isPlay", get__isPlay, set__isPlay),
		new LuaField("instce", get_instce, set_instce),
		new LuaField("currState", get_currState, null),
		new LuaField("isPlay", get_isPlay, set_isPlay),
	};
	
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateNewcomerGuideAnimation(System.IntPtr L)
	{
		// luaL_error raises a Lua error and does not return, so the return below exists only to
		// satisfy the C# signature.
		LuaDLL.luaL_error(L, "NewcomerGuideAnimation class does not have a constructor function");
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetClassType(System.IntPtr L)
	{
		// Pushes the System.Type itself as one result, letting Lua code pass the class type to
		// other bound APIs.
		LuaScriptMgr.Push(L, typeof(NewcomerGuideAnimation));
		return 1;
	}
	
	public static void Register(System.IntPtr L)
	{
		// The final argument names the base type this library is registered under, alongside the
		// method and member tables.
		LuaScriptMgr.RegisterLib(L, "NewcomerGuideAnimation", typeof(NewcomerGuideAnimation), regs, fields, "UnityEngine.MonoBehaviour");
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_NONE(System.IntPtr L)
	{
		// NONE through ENDANIMATION push the fixed integers 0 to 5; they are not read from
		// NewcomerGuideAnimation, so they stay unchanged whatever that class defines.
		LuaScriptMgr.Push(L, 0);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_START(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 1);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PLOT(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 2);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PLAYANIMATOR(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 3);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_END(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 4);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ENDANIMATION(System.IntPtr L)
	{
		LuaScriptMgr.Push(L, 5);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_PLOT_EVENT(System.IntPtr L)
	{
		// Pushes the current static delegate as a generic object; if nothing has been assigned,
		// Lua receives whatever PushObject produces for null.
		LuaScriptMgr.PushObject(L, NewcomerGuideAnimation.PLOT_EVENT);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_ENTER_ANIMATION(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, NewcomerGuideAnimation.ENTER_ANIMATION);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_END_PLAYANIMATION(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, NewcomerGuideAnimation.END_PLAYANIMATION);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_END_EVENT(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, NewcomerGuideAnimation.END_EVENT);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_FIRST_STORY_PLAYOVER(System.IntPtr L)
	{
		LuaScriptMgr.PushObject(L, NewcomerGuideAnimation.FIRST_STORY_PLAYOVER);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_startStateCameraPath(System.IntPtr L)
	{
		// Slot 1 holds the object being indexed; a null result means it is not a wrapped
		// NewcomerGuideAnimation.
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			// A Lua table in slot 1 means the script indexed a plain table with this name, while
			// anything else is reported as indexing nil. For example, x.startStateCameraPath with
			// x unset yields the second message.
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startStateCameraPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startStateCameraPath on a nil value");
			}
		}
		
		// Reached only with a non-null obj, because both error branches above leave the function
		// through luaL_error.
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		// Pushed as an array of CameraPathBezierAnimator, so Lua sees the component's current
		// array reference.
		LuaScriptMgr.PushArray(L, self.startStateCameraPath);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_playaniStateCameraPath(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playaniStateCameraPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playaniStateCameraPath on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		LuaScriptMgr.PushArray(L, self.playaniStateCameraPath);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get__isPlay(System.IntPtr L)
	{
		// _isPlay is a static member, so there is no object check and slot 1 is not consulted.
		LuaScriptMgr.Push(L, NewcomerGuideAnimation._isPlay);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_instce(System.IntPtr L)
	{
		// Returns the class-level instce reference; Lua can also replace it through set_instce.
		LuaScriptMgr.Push(L, NewcomerGuideAnimation.instce);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_currState(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name currState");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index currState on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		// currState has no setter registered in fields, so Lua can read this value but not assign
		// it.
		LuaScriptMgr.Push(L, self.currState);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_isPlay(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPlay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPlay on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		LuaScriptMgr.Push(L, self.isPlay);
		return 1;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_PLOT_EVENT(System.IntPtr L)
	{
		// Lua assignment passes (object, key, value), so the new value sits at slot 3 even for
		// static members. The value must convert to Action<NewcomerGuideAnimation>, unlike the
		// other event members, which take a plain Action.
		NewcomerGuideAnimation.PLOT_EVENT = LuaScriptMgr.GetNetObject<System.Action<NewcomerGuideAnimation>>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_ENTER_ANIMATION(System.IntPtr L)
	{
		NewcomerGuideAnimation.ENTER_ANIMATION = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_END_PLAYANIMATION(System.IntPtr L)
	{
		NewcomerGuideAnimation.END_PLAYANIMATION = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_END_EVENT(System.IntPtr L)
	{
		NewcomerGuideAnimation.END_EVENT = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_FIRST_STORY_PLAYOVER(System.IntPtr L)
	{
		NewcomerGuideAnimation.FIRST_STORY_PLAYOVER = LuaScriptMgr.GetNetObject<System.Action>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_startStateCameraPath(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name startStateCameraPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index startStateCameraPath on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		// Replaces the whole array reference on the instance; the elements are not merged with the
		// previous array.
		self.startStateCameraPath = LuaScriptMgr.GetNetObject<CameraPathBezierAnimator[]>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_playaniStateCameraPath(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name playaniStateCameraPath");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index playaniStateCameraPath on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		self.playaniStateCameraPath = LuaScriptMgr.GetNetObject<CameraPathBezierAnimator[]>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set__isPlay(System.IntPtr L)
	{
		// Writes the static flag, so the change applies to the class as a whole rather than to the
		// indexed object.
		NewcomerGuideAnimation._isPlay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_instce(System.IntPtr L)
	{
		// Overwrites the class-level reference with whatever NewcomerGuideAnimation converts from
		// slot 3.
		NewcomerGuideAnimation.instce = LuaScriptMgr.GetNetObject<NewcomerGuideAnimation>(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set_isPlay(System.IntPtr L)
	{
		object obj = LuaScriptMgr.GetLuaObject(L, 1);
		
		if (obj == null)
		{
			LuaTypes types = LuaDLL.lua_type(L, 1);
			
			if (types == LuaTypes.LUA_TTABLE)
			{
				LuaDLL.luaL_error(L, "unknown member name isPlay");
			}
			else
			{
				LuaDLL.luaL_error(L, "attempt to index isPlay on a nil value");
			}
		}
		
		NewcomerGuideAnimation self = (NewcomerGuideAnimation)obj;
		// Same object check as the getters, then stores the boolean from slot 3 on that instance.
		self.isPlay = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Initialize(System.IntPtr L)
	{
		// Requires exactly one argument, the object itself, as supplied by a colon call such as
		// guide:Initialize().
		LuaScriptMgr.CheckArgsCount(L, 1);
		NewcomerGuideAnimation obj = LuaScriptMgr.GetNetObject<NewcomerGuideAnimation>(L, 1);
		obj.Initialize();
		return 0;
	}
	
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int HANDNEWGULID(System.IntPtr L)
	{
		// Expects no arguments because the target is static; call it with a dot, since a colon
		// call would pass an extra argument and fail this count check.
		LuaScriptMgr.CheckArgsCount(L, 0);
		NewcomerGuideAnimation.HANDNEWGULID();
		return 0;
	}
}
