/*
 * Loads and runs Lua scripts from a resource bundle, then serves as the single instance through
 * which C# calls Lua functions and reaches the event registry. Initial reads a "files" index,
 * turns each entry into a script name, caches its TextAsset and runs each script's text while
 * advancing a progress counter. It then calls the Lua functions LuaScriptPanel and OnInitOK and
 * spawns a persistent coroutine helper. CallMethodLua picks the uLua or NLua backend from
 * Config.LuaMode, and Csharp2LuaEventSystemFunction fires events through it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using NLua;
using LuaInterface;

/// <summary>
/// Lua脚本管理器
/// </summary>
public class LuaManager : BaseLua, IManagerBase
{
  
    private bool initialize = false;
    private float maxProgress = 0;
    private float currProgress = 0;
    private ResIndex _luaScript;
    private BaseLua luaCoroutineObject;

    //用来缓存lua代码。
    private Dictionary<string, TextAsset> luaScriptPool = new Dictionary<string, TextAsset>();

    //Lua 事件系统
    private Csharp2LuaEventSystem luaEventSystem = new Csharp2LuaEventSystem();
    /// <summary>
    /// 新增的一种单利模式
    /// </summary>
    public static LuaManager _instance = null;

    public float luaLoadProgress
    {
        // With 10 scripts, maxProgress is 11, so the value rises to 10/11 while the scripts run
        // and reaches 1 after OnInitOK.
        get { return currProgress / maxProgress; }
    }
    public ResIndex luaScript
    {
        set
        {
            // Only the first assignment takes effect, and later values are ignored once a script
            // index is held.
            if (_luaScript == null)
            {
                _luaScript = value;
            }
        }
    }
    void Awake()
    {
        // Csharp2LuaEventSystemFunction.CallLuaFunc calls through this static reference, so Awake
        // must run before any event is fired.
        _instance = this;
    }

    public Csharp2LuaEventSystem LuaEventSystem
    {
        get { return luaEventSystem; }
    }

    TextAsset GetLuaTextAsset(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (luaScriptPool.ContainsKey(name))
        {
            return luaScriptPool[name];
        }
        return null;
    }

    object[] DoString(string name)
    {
        // Reads the script text straight from the bundle rather than from luaScriptPool.
        return uluaMgr.DoString(_luaScript.GetOneBundleAsset<TextAsset>(name).text);
    }

    object[] CallFunction(string name)
    {
        return CallMethod(name);
    }

    void AddluaScriptPool(string name)
    {
        TextAsset textAsset = _luaScript.GetOneBundleAsset<TextAsset>(name);
        // Missing assets and names already cached are skipped, so a repeated name keeps its first
        // TextAsset.
        if (textAsset == null)
        {
            return;
        }
        if (luaScriptPool.ContainsKey(name))
        {
            return;
        }
        luaScriptPool.Add(name, textAsset);
    }

    List<string> GetAllLuaScriptName()
    {
        TextAsset files = _luaScript.GetOneBundleAsset<TextAsset>("files");
        NGUIDebug.Log("Get TXT lENGTHl" + files.text.Length);
        string[] contents = files.text.Split('\n');
        List<string> luaScriptName = new List<string>();
        if ((contents == null)||(contents.Length==0))
        {
            return null;
        }
        for (int i = 0; i < contents.Length; i++)
        {
            if (string.IsNullOrEmpty(contents[i]))
            {
                continue;
            }
            // Entries under a /jit/ path are left out of both the returned list and the cache.
            if (contents[i].Contains("/jit/"))
            {
                continue;
            }
            contents[i] = contents[i].Replace("/lua/", string.Empty);
            // Example: the entry "/lua/ui/panel.lua" becomes "ui/panel" once the prefix is removed
            // and everything from the last dot is cut.
            contents[i] = contents[i].Substring(0, contents[i].LastIndexOf('.'));
            luaScriptName.Add(contents[i]);
            AddluaScriptPool(contents[i]);
        }
        return luaScriptName;
    }

    /// <summary>
    /// Lua语言的Coroutine调用辅助者
    /// </summary>
    public BaseLua LuaCoroutineObject
    {
        get { return luaCoroutineObject; }
    }
    public void Initial(ResIndex luas)
    {
        if (initialize)
        {
            return;
        }

        luaScript = luas;
        CreateLua();
        NGUIDebug.Log("BeginGetLuaScript");
        List<string> luaScripts = GetAllLuaScriptName();
        NGUIDebug.Log("GetAllLuaScriptName Length:" + luaScripts.Count);
        maxProgress = luaScripts.Count + 1;
        for (int i = 0; i < luaScripts.Count; i++)
        {
            NGUIDebug.Log("------------------" + luaScripts[i] + "-----------------------");
            // Scripts run in the order the index lists them, with one progress step each.
            DoString(luaScripts[i]);
            currProgress++;
        }


        object[] ret = CallFunction("LuaScriptPanel");

        // OnInitOK runs after every script has been loaded, and the final progress step then
        // brings luaLoadProgress to 1.
        CallMethod("OnInitOK");
        initialize = true;
        currProgress++;

        CameraController.instance.changeLeveCamera.InstanceLuaEvent();

        InitializeLuaCoroutine();
    }
    private void InitializeLuaCoroutine()
    {
        UnityEngine.Object obj = null;
        if (Config.bUIAssetbundleDebug)
        {
            // When Config.bUIAssetbundleDebug is set, the Coroutine prefab comes from the CommonUI
            // asset bundle; otherwise it is loaded from Resources.
            var uiLuaBundle = Singleton<ResourceManager>.instance.AddOneAssetOnMainThread(AssetType.CommonUI, AssetExtension.prefab);
            obj = uiLuaBundle.Load("Coroutine", typeof(GameObject));
        }
        else
        {
            obj = Resources.Load("UI/Prefabs/CommonUI/Coroutine");
        }
        
        if (obj!=null)
        {
            GameObject instance = GameObject.Instantiate(obj) as GameObject;
            luaCoroutineObject = instance.GetComponent<BaseLua>();
            // Kept across scene loads so LuaCoroutineObject stays usable; if the prefab fails to
            // load, the property stays null.
            GameObject.DontDestroyOnLoad(instance);
        }
        else
        {
            GlobalAssetBundlePath.LogError("Lua 协程未初始化！！");
        }
    }

    /// <summary>
    /// 调用Lua方法的调用
    /// </summary>
    /// <param name="functionName"></param>
    /// <param name="LuaClassName"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public object[] CallMethodLua(string functionName, string LuaClassName, params object[] args)
    {
        // Returns null when the manager for the selected backend is absent, before any name is
        // built.
        if (Config.LuaMode == LuaType.uLua)
        {
            if (uluaMgr == null)
            {
                return null;
            }
        }
        else
        {
            if (nluaMgr == null)
            {
                return null;
            }
        }

        string sFunctionName = string.Empty;
        // Example: functionName "Open" with LuaClassName "UI" gives "UI.Open", and a null class
        // name passes "Open" unchanged.
        if (LuaClassName == null)
        {
            sFunctionName = functionName;
        }
        else
        {
            sFunctionName = LuaClassName + "." + functionName;
        }
        if (Config.LuaMode == LuaType.nLua)
        {
            NLua.LuaFunction luaFunction = this.nluaMgr.GetFunction(sFunctionName);
            if (luaFunction == null)
                return null;
            return luaFunction.Call(args);

        }
        else
        {
            return this.uluaMgr.CallLuaFunction(sFunctionName,args);
        }
        
    }

    /// <summary>
    /// 重置Lua中所有的函数绑定
    /// </summary>
    public void reset()
    {
        // Clears the function names of every event in ioo.LuaNanager's event system but keeps the
        // event objects, so later RegisterLuaEvent calls reuse them.
        foreach(KeyValuePair<string,Csharp2LuaEventSystemFunction> kvp in ioo.LuaNanager.LuaEventSystem.luaEvents)
        {
            kvp.Value.RemoveLuaFunction();
        }
    }
    
}
