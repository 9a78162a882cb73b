/*
 * Is a gate that exists only when the current scene's instance_level row lists its doorId in
 * openMoJingDoorID; otherwise Initial destroys it. When kept, it shows the default effect and
 * registers a Lua enter event. When the Player enters its trigger, panelFight shows the open-gate
 * frame for this gate. OpenDoor swaps to the end effect, destroys the gate and removes the Lua
 * event's function.
 */
using UnityEngine;



/// <summary>
/// 他是破魔任务计数物体
/// </summary>
public class TheFirstTimeManagerMoJing : MyOrgan
{
    public int doorId;
    public int Id;
    public string defaultEffectName="Effect_SP_jiejiemen";
    public string endEffectName = "Effect_SP_jiejiemen_death";
    GameObject starEffect;

    /// <summary>
    /// 触发进入消息
    /// </summary>
    [HideInInspector]
    public string LUA_ON_ENTER_TheFirstTimeManagerMoJing = "LUA_ON_ENTER_TheFirstTimeManagerMoJing";

    public override void Initial()
    {
        Protoinstance_level instance = ioo.protoManager.Protoinstance_levelMgrTable.get(Singleton<SceneManager>.instance.currentSceneId);
        if(!instance.openMoJingDoorID.Contains(doorId))
        {
            Destroy(this.gameObject);
        }
        else
        {
            starEffect = InsEffet(defaultEffectName);
            ioo.LuaNanager.LuaEventSystem.RegisterLuaEvent(LUA_ON_ENTER_TheFirstTimeManagerMoJing);
        }
        gameObject.layer = LayerMask.NameToLayer("bulletCollider");
    }
    void OnTriggerEnter(Collider coll)
    {
        if (coll.tag == "Player")
        {
            Singleton<panelFight>.instance.ShowOpenGateFrame(this);
        }
    }
    public void OpenDoor()
    {
        ClearEffect();
        InsEffet(endEffectName,true,false);
        Destroy(this.gameObject);
        ioo.LuaNanager.LuaEventSystem.GetEvent(LUA_ON_ENTER_TheFirstTimeManagerMoJing).RemoveLuaFunction();
    }
}
