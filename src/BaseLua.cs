using System;
using UnityEngine;

/// <summary>
/// Base of the components driven by Lua: calls the Lua table named after its GameObject and sends NGUI
/// clicks to it. The uLua and NLua managers are shared by all of them.
/// </summary>
public class BaseLua : MonoBehaviour
{
    static LuaScriptMgr ulua;
    static NLua.Lua nlua;

    public LuaScriptMgr uluaMgr
    {
        get { return ulua; }
    }

    public NLua.Lua nluaMgr
    {
        get { return nlua; }
    }

    /// <summary>
    /// Creates the Lua state, registers every *Wrap class in it and puts NLua over the same state,
    /// so both modes see the same scripts.
    /// </summary>
    protected static void CreateLua()
    {
        ulua = new LuaScriptMgr();
        LuaBinder.Bind(ulua.L);
        nlua = ulua.nlua;
    }

    protected void Start()
    {
        CallMethod("Start", gameObject);
    }

    public void AddClick(string childPath)
    {
        AddClickObj(transform.Find(childPath).gameObject);
    }

    public void AddClickObj(GameObject go)
    {
        UIEventListener.Get(go).onClick -= ClickToLua;
        UIEventListener.Get(go).onClick += ClickToLua;
    }

    void ClickToLua(GameObject go)
    {
        CallMethod("OnClick", go);
    }

    /// <summary>
    /// Calls the Lua function func of the table named after this GameObject (less "(Clone)").
    /// </summary>
    public object[] CallMethod(string func, params object[] args)
    {
        return LuaManager._instance.CallMethodLua(func, gameObject.name.Replace("(Clone)", ""), args);
    }
}
