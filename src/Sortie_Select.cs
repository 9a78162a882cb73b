/*
 * Opens the Lua panelSortie panel with the id of every Protoselectlevel_Data row. Delet hooks
 * CommonWorldFinish to an object's TweenPosition finish. The first call of CommonWorldFinish only
 * sets CommonBool, and the second destroys the panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class Sortie_Select : MonoBehaviour
{
    private bool CommonBool;
    private List<int> Select_Data = new List<int>();

    public void Start()
    {
        foreach (var VARIABLE in ioo.protoManager.Protoselectlevel_Data.get())
        {
            Select_Data.Add(VARIABLE.Value.id);   
        }

        LuaManager._instance.CallMethodLua("Init", "panelSortie", Select_Data);
    }

    public void Delet(GameObject obj)
    {
        EventDelegate.Add(obj.GetComponent<TweenPosition>().onFinished, CommonWorldFinish);
    }
    public void CommonWorldFinish()
    {
        if (CommonBool == false)
        {
            CommonBool = true;
            return;
        }
        ioo.uiManager.DestroyImmediateUIPanel("panelSortie");
    }
}
