/*
 * Process-wide name-to-value table held in one static Hashtable; entries stay until they are
 * removed or cleared.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 全局共享变量
/// </summary>
public static class LuaGlobal
{
    //全局共享变量集
    public static Hashtable ShareVars = new Hashtable();

    //设置变量值
    public static void AddValue(string name, string value)
    {
        // Hashtable.Add throws if the name already exists; GetValue returns null for unknown
        // names.
        ShareVars.Add(name, value);
    }

    // 根据变量名(key)取变量值(value)
    public static object GetValue(string name)
    {
        return ShareVars[name];
    }

    //移除全局共享变量
    public static void RemoveValue(string name)
    {
        ShareVars.Remove(name);
    }

    //清除全局共享变量
    public static void ClearShareVars()
    {
        ShareVars.Clear();
    }
}
