using UnityEngine;

/// <summary>
/// Fields have no set defaults, so an unset effect id or action type reads as 0.
/// </summary>
public class ArenaHeurtData  {
    /// <summary>
    /// 掉血
    /// </summary>
    public int lostHp;
    /// <summary>
    /// 受击者
    /// </summary>
    public UnitController controll;
    /// <summary>
    /// 受击特效
    /// </summary>
    public int hurtEffectId;
    /// <summary>
    /// 特效朝向
    /// </summary>
    public Vector3 effectForward;
    /// <summary>
    /// 受击动作
    /// </summary>
    public int HurtActionType;
    /// <summary>
    /// 受击后动作
    /// </summary>
    public float HurtPassivePos;
    /// <summary>
    /// 子弹特效朝向
    /// </summary>
    public int bulletEffectForward;
    
}
