/*
 * Exposes the static settings of the Config class to Lua scripts through LuaInterface. Register
 * hands the regs function table and the fields table to LuaScriptMgr.RegisterLib under the Lua
 * name "Config". After that, reading a field from Lua runs its get_ callback, which pushes the
 * current static value of Config onto the Lua stack. Assigning to a field runs its set_ callback,
 * which reads the new value from stack index 3 and stores it straight into Config. Fields
 * registered with a null setter get no write callback from this class, and Config cannot be
 * created from Lua because New raises a Lua error.
 */
using System;
using LuaInterface;

public class ConfigWrap
{
	/// <summary>
	/// Function entries published on the Lua "Config" library: "New" is bound to _CreateConfig so
	/// construction fails with an error, and "GetClassType" returns the System.Type of Config.
	/// </summary>
	public static LuaMethod[] regs = new LuaMethod[]
	{
		new LuaMethod("New", _CreateConfig),
		new LuaMethod("GetClassType", GetClassType),
	};

	/// <summary>
	/// Pairs each Lua-visible name with a getter and an optional setter; a null setter means no
	/// write callback is registered for that name. The string is the name scripts must use exactly
	/// as spelled, independent of the callback's method name, so a rename on Config only needs the
	/// getter body changed while renaming the string breaks every script that uses the old name.
	/// </summary>
	static LuaField[] fields = new LuaField[]
	{
		new LuaField("UIParentIsNull", get_UIParentIsNull, null),
		new LuaField("UIMainPanel", get_UIMainPanel, null),
		new LuaField("UISecondPanel", get_UISecondPanel, null),
		new LuaField("UIThirdPanel", get_UIThirdPanel, null),
		new LuaField("UIFourthPanel", get_UIFourthPanel, null),
		new LuaField("UIFifthPanel", get_UIFifthPanel, null),
		new LuaField("UIGlobalPanel", get_UIGlobalPanel, null),
		new LuaField("bCloseFPS", get_bCloseFPS, null),
		new LuaField("bCloseNGUIDebug", get_bCloseNGUIDebug, null),
		new LuaField("VERSION_ID", get_VERSION_ID, null),
		new LuaField("BIG_VERSTION", get_BIG_VERSTION, null),
		new LuaField("PLAT_FORM", get_PLAT_FORM, null),
		new LuaField("NEED_UPDATE", get_NEED_UPDATE, null),
		new LuaField("USE_SDK_LOGIN", get_USE_SDK_LOGIN, null),
		new LuaField("CENTER_SERVER_TcpIP", get_CENTER_SERVER_TcpIP, null),
		new LuaField("CENTER_SERVER_IPPort", get_CENTER_SERVER_IPPort, null),
		new LuaField("HTTP_VERSION_SERVER_IP", get_HTTP_VERSION_SERVER_IP, null),
		new LuaField("HTTP_PHP_VERSION", get_HTTP_PHP_VERSION, null),
		new LuaField("HTTP_CND_DOWN_IP", get_HTTP_CND_DOWN_IP, null),
		new LuaField("CENTER_SERVER_IP", get_CENTER_SERVER_IP, null),
		new LuaField("LOG_URL", get_LOG_URL, null),
		new LuaField("RES_WEB_DIR", get_RES_WEB_DIR, null),
		new LuaField("SDK_PAY_CALLBACK_URL", get_SDK_PAY_CALLBACK_URL, null),
		new LuaField("VERSION_NAME", get_VERSION_NAME, null),
		new LuaField("PROTO_DATA_PATH", get_PROTO_DATA_PATH, null),
		new LuaField("VERSION_DIR", get_VERSION_DIR, null),
		new LuaField("VERSION_SMA_URL", get_VERSION_SMA_URL, null),
		new LuaField("SERVER_RES_URL", get_SERVER_RES_URL, null),
		new LuaField("VERSION_FILE", get_VERSION_FILE, null),
		new LuaField("str_version", get_str_version, set_str_version),
		new LuaField("VERSION_KEY", get_VERSION_KEY, set_VERSION_KEY),
		new LuaField("LOCAL_RES_URL", get_LOCAL_RES_URL, null),
		new LuaField("LOCAL_RES_PATH", get_LOCAL_RES_PATH, null),
		new LuaField("VERSION_LINE_END", get_VERSION_LINE_END, null),
		new LuaField("DOWN_THREAD_NUM", get_DOWN_THREAD_NUM, null),
		new LuaField("HEART_BEAT", get_HEART_BEAT, null),
		new LuaField("MAX_HEART_BEAT", get_MAX_HEART_BEAT, null),
		new LuaField("MAX_MESSAGE_FRAME", get_MAX_MESSAGE_FRAME, null),
		new LuaField("LuaMode", get_LuaMode, set_LuaMode),
		new LuaField("UpdateTimeStep", get_UpdateTimeStep, set_UpdateTimeStep),
		new LuaField("TimerInterval", get_TimerInterval, set_TimerInterval),
		new LuaField("EMK", get_EMK, set_EMK),
		new LuaField("bUIAssetbundleDebug", get_bUIAssetbundleDebug, set_bUIAssetbundleDebug),
		new LuaField("bSceneAssetbundleDebug", get_bSceneAssetbundleDebug, set_bSceneAssetbundleDebug),
		new LuaField("bModelAssetbundleDebug", get_bModelAssetbundleDebug, set_bModelAssetbundleDebug),
		new LuaField("isEncryption", get_isEncryption, set_isEncryption),
		new LuaField("useHightAsset", get_useHightAsset, set_useHightAsset),
		new LuaField("DatabasePath_Src", get_DatabasePath_Src, set_DatabasePath_Src),
		new LuaField("DatabasePath", get_DatabasePath, set_DatabasePath),
		new LuaField("MAIN_SCENE_CAMERA_POS", get_MAIN_SCENE_CAMERA_POS, set_MAIN_SCENE_CAMERA_POS),
		new LuaField("MAIN_SCENE_CAMERA_ROTATION", get_MAIN_SCENE_CAMERA_ROTATION, set_MAIN_SCENE_CAMERA_ROTATION),
		new LuaField("MAIN_SCENE_CAMERA_FOV", get_MAIN_SCENE_CAMERA_FOV, set_MAIN_SCENE_CAMERA_FOV),
	};

	/// <summary>
	/// Bound to "New" so that calling Config.New from Lua raises a Lua error with this message
	/// instead of producing an object.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateConfig(IntPtr L)
	{
		LuaDLL.luaL_error(L, "Config class does not have a constructor function");
		return 0;
	}

	/// <summary>
	/// Pushes typeof(Config) as one result, so Lua code can get the Type object for the wrapped
	/// class.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetClassType(IntPtr L)
	{
		LuaScriptMgr.Push(L, typeof(Config));
		return 1;
	}

	/// <summary>
	/// Must run with the target Lua state before any script reads Config; until then the "Config"
	/// library and its fields do not exist in that state.
	/// </summary>
	public static void Register(IntPtr L)
	{
		LuaScriptMgr.RegisterLib(L, "Config", typeof(Config), regs, fields, null);
	}

	/// <summary>
	/// Each getter follows the Lua C function convention: it pushes exactly one value and returns
	/// 1, the number of results. The MonoPInvokeCallback attribute marks the static method as a
	/// native callback target, which Mono needs on ahead-of-time compiled platforms; removing it
	/// can break those builds.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIParentIsNull(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIParentIsNull);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIMainPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIMainPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UISecondPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UISecondPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIThirdPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIThirdPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIFourthPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIFourthPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIFifthPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIFifthPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UIGlobalPanel(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UIGlobalPanel);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bCloseFPS(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.bCloseFPS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bCloseNGUIDebug(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.bCloseNGUIDebug);
		return 1;
	}

	/// <summary>
	/// Version, platform and server address values from here down are exposed read-only, because
	/// their fields entries have a null setter.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_ID(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_ID);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BIG_VERSTION(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.BIG_VERSTION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PLAT_FORM(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.PLAT_FORM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_NEED_UPDATE(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.NEED_UPDATE);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_USE_SDK_LOGIN(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.USE_SDK_LOGIN);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CENTER_SERVER_TcpIP(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.CENTER_SERVER_TcpIP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CENTER_SERVER_IPPort(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.CENTER_SERVER_IPPort);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HTTP_VERSION_SERVER_IP(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.HTTP_VERSION_SERVER_IP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HTTP_PHP_VERSION(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.HTTP_PHP_VERSION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HTTP_CND_DOWN_IP(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.HTTP_CND_DOWN_IP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_CENTER_SERVER_IP(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.CENTER_SERVER_IP);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOG_URL(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.LOG_URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RES_WEB_DIR(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.RES_WEB_DIR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SDK_PAY_CALLBACK_URL(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.SDK_PAY_CALLBACK_URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_NAME(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_NAME);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_PROTO_DATA_PATH(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.PROTO_DATA_PATH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_DIR(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_DIR);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_SMA_URL(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_SMA_URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SERVER_RES_URL(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.SERVER_RES_URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_FILE(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_FILE);
		return 1;
	}

	/// <summary>
	/// str_version is one of the names that also has a setter, so Lua can both read and replace it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_str_version(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.str_version);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_KEY(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_KEY);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOCAL_RES_URL(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.LOCAL_RES_URL);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LOCAL_RES_PATH(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.LOCAL_RES_PATH);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_VERSION_LINE_END(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.VERSION_LINE_END);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DOWN_THREAD_NUM(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.DOWN_THREAD_NUM);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_HEART_BEAT(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.HEART_BEAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAX_HEART_BEAT(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.MAX_HEART_BEAT);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAX_MESSAGE_FRAME(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.MAX_MESSAGE_FRAME);
		return 1;
	}

	/// <summary>
	/// Uses PushEnum rather than Push, so the LuaType value goes through the enum conversion;
	/// set_LuaMode reads it back with GetNetObject&lt;LuaType&gt;.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LuaMode(IntPtr L)
	{
        LuaScriptMgr.PushEnum(L, Config.LuaMode);
        return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UpdateTimeStep(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.UpdateTimeStep);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_TimerInterval(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.TimerInterval);
		return 1;
	}

	/// <summary>
	/// Pushes the byte value of EMK; Lua receives it as a number.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_EMK(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.EMK);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bUIAssetbundleDebug(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.bUIAssetbundleDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bSceneAssetbundleDebug(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.bSceneAssetbundleDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bModelAssetbundleDebug(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.bModelAssetbundleDebug);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_isEncryption(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.isEncryption);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_useHightAsset(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.useHightAsset);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DatabasePath_Src(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.DatabasePath_Src);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DatabasePath(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.DatabasePath);
		return 1;
	}

	/// <summary>
	/// Camera position and rotation go through PushValue as Vector3 values, while the field of view
	/// below is a plain float and uses Push.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAIN_SCENE_CAMERA_POS(IntPtr L)
	{
	    LuaScriptMgr.PushValue(L, Config.MAIN_SCENE_CAMERA_POS);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAIN_SCENE_CAMERA_ROTATION(IntPtr L)
	{
	    LuaScriptMgr.PushValue(L, Config.MAIN_SCENE_CAMERA_ROTATION);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_MAIN_SCENE_CAMERA_FOV(IntPtr L)
	{
	    LuaScriptMgr.Push(L, Config.MAIN_SCENE_CAMERA_FOV);
		return 1;
	}

	/// <summary>
	/// Setters return 0 because they push no results. Index 3 is where the assigned value sits when
	/// the callback is called with the table, the key and the value, so reading index 1 or 2 would
	/// fetch the wrong item.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_str_version(IntPtr L)
	{
		Config.str_version = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Replaces VERSION_KEY with the string at index 3; there is no check on its content here.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_VERSION_KEY(IntPtr L)
	{
		Config.VERSION_KEY = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	/// <summary>
	/// Converts the value at index 3 to LuaType through the object path, matching the PushEnum used
	/// by get_LuaMode.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_LuaMode(IntPtr L)
	{
        Config.LuaMode = LuaScriptMgr.GetNetObject<LuaType>(L, 3);
        return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UpdateTimeStep(IntPtr L)
	{
		// Lua numbers arrive as double and are narrowed to float, so a value such as 0.1 is stored
		// as the nearest float.
		Config.UpdateTimeStep = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_TimerInterval(IntPtr L)
	{
		// The cast truncates toward zero: 2.9 becomes 2 and -2.9 becomes -2. A double outside the
		// int range gives an unspecified result in an unchecked context rather than an exception.
		Config.TimerInterval = (int)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_EMK(IntPtr L)
	{
		// The cast drops any fraction, so 7.8 becomes 7; values outside 0 to 255 give an
		// unspecified result in an unchecked context rather than an error.
		Config.EMK = (byte)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bUIAssetbundleDebug(IntPtr L)
	{
		// GetBoolean reads index 3; the same call is used by the other asset bundle debug flags
		// and the encryption and asset flags below.
		Config.bUIAssetbundleDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bSceneAssetbundleDebug(IntPtr L)
	{
		Config.bSceneAssetbundleDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bModelAssetbundleDebug(IntPtr L)
	{
		Config.bModelAssetbundleDebug = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isEncryption(IntPtr L)
	{
		// Stores the flag as read; nothing here reacts to the change, so code that already read
		// isEncryption keeps its earlier value.
		Config.isEncryption = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_useHightAsset(IntPtr L)
	{
		Config.useHightAsset = LuaScriptMgr.GetBoolean(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DatabasePath_Src(IntPtr L)
	{
		// Replaces DatabasePath_Src with the string at index 3; DatabasePath is set separately,
		// and neither setter updates the other.
		Config.DatabasePath_Src = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_DatabasePath(IntPtr L)
	{
		Config.DatabasePath = LuaScriptMgr.GetString(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MAIN_SCENE_CAMERA_POS(IntPtr L)
	{
		// Reads a Vector3 through GetNetObject, so the Lua side must pass a value that converts to
		// UnityEngine.Vector3; the rotation setter below follows the same path.
		Config.MAIN_SCENE_CAMERA_POS = LuaScriptMgr.GetNetObject<UnityEngine.Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MAIN_SCENE_CAMERA_ROTATION(IntPtr L)
	{
		Config.MAIN_SCENE_CAMERA_ROTATION = LuaScriptMgr.GetNetObject<UnityEngine.Vector3>(L, 3);
		return 0;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_MAIN_SCENE_CAMERA_FOV(IntPtr L)
	{
		// Field of view arrives as a Lua double and is narrowed to float, as in
		// set_UpdateTimeStep.
		Config.MAIN_SCENE_CAMERA_FOV = (float)LuaScriptMgr.GetNumber(L, 3);
		return 0;
	}
}
