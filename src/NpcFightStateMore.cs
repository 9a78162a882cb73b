/*
 * Parts of the NPC fight state machine: states that GFSM drives through Enter, Update and Exit,
 * and conditions whose CanExecute decides whether a change of state is allowed. Born and Beatback
 * wait until the animator reaches idle or zombie_walk on layer 0, then change state. Attack passes
 * its attack list to the controller's Attack every frame and goes back to Idle from the over
 * callback. Each condition judges only the state being left, not the target state or the
 * arguments.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 出生: 播放出生动作, 回到待机后进入 startState
/// </summary>
public class NpcFightState_Born : IGFSMState<NpcFsmController>
{
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // The trigger only starts the animation; the change of state waits for Update.
        entity.selfController.PlayAnimationByTrigger(NpcAnimationInfo.born);
    }
    public void Exit(NpcFsmController entity, params object[] args) { }
    public void FixedUpdate(NpcFsmController entity, params object[] args) { }
    public void LateUpdate(NpcFsmController entity, params object[] args) { }
    public void Remove(NpcFsmController entity, params object[] args) { }
    public void Update(NpcFsmController entity, params object[] args)
    {
        // Polled every frame; once the born animation has given way to idle or zombie_walk on
        // layer 0, the NPC moves to its startState.
        if (entity.selfController.IsPlayAction(NpcAnimationInfo.idle, 0) || entity.selfController.IsPlayAction(NpcAnimationInfo.zombie_walk, 0))
        {
            entity.ChangeState((int)entity.startState);
        }
    }
}

/// <summary>
/// 攻击: args[0] 为 Idle 选出的攻击组, 按攻击表逐段出手, 结束回到 Idle
/// </summary>
public class NpcFightState_Attack : IGFSMState<NpcFsmController>
{
    NpcFsmController _entity;
    List<int> attackList;
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Stored so the OnAttack and OnAttackOver callbacks, which get no entity, can reach the
        // controller.
        _entity = entity;
        AttackGroupInfo group = GFSM<NpcFsmController>.GetArgs<AttackGroupInfo>(args, 0);
        // Without an attack group in args, the NPC's own attackData list is used.
        attackList = group != null ? group.group : entity.selfController.SelfData.selfData.attackData;
        entity.selfController.count = 0;
        entity.selfController.PlayAnimationByTrigger(NpcAnimationInfo.zombie_attack, true);
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        entity.selfController.isPlayAttack = false;
    }
    public void FixedUpdate(NpcFsmController entity, params object[] args) { }
    public void LateUpdate(NpcFsmController entity, params object[] args) { }
    public void Remove(NpcFsmController entity, params object[] args) { }
    public void Update(NpcFsmController entity, params object[] args)
    {
        _entity = entity;
        // Called every frame with the same list, passing OnAttack and OnAttackOver as the
        // callbacks for the controller to invoke.
        entity.selfController.Attack(attackList, NpcAnimationInfo.zombie_attack, false, OnAttack, OnAttackOver);
    }

    void OnAttack(ProtomonstorAttackInfo obj)
    {
        // 攻击表的范围: 1 圆柱 (半径, 高度), 2 长方体 (长, 宽, 高)
        List<float> d = obj.attackRangeData;
        AttackInfo info = new AttackInfo { lostHpValue = obj.hurt_value, attackType = obj.playerHurt, attackTime = obj.attackTime,
            attackEffect = obj.attackEffect.ToArray(), targetHurtEffect = obj.playerHurtEffect.ToArray(), setTargetPos = obj.setPlayerPosition };
        // Range type 2 reads three values from attackRangeData into a rectangle. Any other type
        // reads two into a 360-degree sector, a cylinder of radius d[0] and height d[1]. The list
        // needs at least that many entries.
        if (obj.attackRangeType == 2)
        {
            info.areaType = 1;
            info.rectangle = new RectangleInfo(d[0], d[1], d[2], obj.attackRangeOffset);
        }
        else
        {
            info.sector = new SectorInfo(360, d[0], d[1], obj.attackRangeOffset);
        }
        _entity.selfController.Attack(info);
    }

    void OnAttackOver()
    {
        // Ends the attack by changing back to Idle, subject to that state's condition.
        _entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
    }
}

/// <summary>
/// 被玩家反击: 播放受击动作并停住, 回到待机后进入 Idle (伤害由 PlayerFightState_BeatBack 计算)
/// </summary>
public class NpcFightState_Beatback : IGFSMState<NpcFsmController>
{
    public void Enter(NpcFsmController entity, params object[] args)
    {
        // Pending attacks are cleared and movement stops for the length of the hit; Exit lets the
        // NPC move again.
        entity.selfController.ClearAttack();
        entity.selfController.stopMove = true;
        entity.selfController.PlayAnimationByTrigger(NpcAnimationInfo.beatback_hit);
    }
    public void Exit(NpcFsmController entity, params object[] args)
    {
        entity.selfController.stopMove = false;
        entity.cd[(int)NpcFightState.NpcFightState_Attack].Reset();
    }
    public void FixedUpdate(NpcFsmController entity, params object[] args) { }
    public void LateUpdate(NpcFsmController entity, params object[] args) { }
    public void Remove(NpcFsmController entity, params object[] args) { }
    public void Update(NpcFsmController entity, params object[] args)
    {
        if (entity.selfController.IsPlayAction(NpcAnimationInfo.idle, 0) || entity.selfController.IsPlayAction(NpcAnimationInfo.zombie_walk, 0))
        {
            entity.ChangeState((int)NpcFightState.NpcFightState_Idle);
        }
    }
}

/// <summary>
/// 进入 Idle: 死亡后不可
/// </summary>
public class NpcFightCondition_Born : GFSMCondition<NpcFsmController>
{
    public bool CanExecute(NpcFsmController entity, int lastState, int changeState, params object[] args)
    {
        // Blocks any change of state once the NPC is in Die.
        return lastState != (int)NpcFightState.NpcFightState_Die;
    }
}

/// <summary>
/// 进入攻击: 只能从出生、待机、移动开始
/// </summary>
public class NpcFightCondition_Attack : GFSMCondition<NpcFsmController>
{
    public bool CanExecute(NpcFsmController entity, int lastState, int changeState, params object[] args)
    {
        // An attack can start only from the three states below; every other state refuses it.
        switch (lastState)
        {
            case (int)NpcFightState.NpcFightState_Born:
            case (int)NpcFightState.NpcFightState_Idle:
            case (int)NpcFightState.NpcFightState_Move:
                return true;
            default:
                return false;
        }
    }
}

/// <summary>
/// 受击: 出生和死亡时不可, 其余都可打断
/// </summary>
public class NpcFightCondition_Hurt : GFSMCondition<NpcFsmController>
{
    public bool CanExecute(NpcFsmController entity, int lastState, int changeState, params object[] args)
    {
        // Born and Die are the only states a hurt cannot interrupt.
        switch (lastState)
        {
            case (int)NpcFightState.NpcFightState_Born:
            case (int)NpcFightState.NpcFightState_Die:
                return false;
            default:
                return true;
        }
    }
}

/// <summary>
/// 移动: 只能从待机、出生或初始状态开始
/// </summary>
public class NpcFightCondition_Move : GFSMCondition<NpcFsmController>
{
    public bool CanExecute(NpcFsmController entity, int lastState, int changeState, params object[] args)
    {
        switch (lastState)
        {
            case (int)NpcFightState.NpcFightState_Idle:
            case (int)NpcFightState.NpcFightState_Born:
            // A lastState of 0, the initial state, is accepted as well.
            case 0:
                return true;
            default:
                return false;
        }
    }
}

/// <summary>
/// 扑人各状态: 死亡后不可进入
/// </summary>
public class NpcFightCondition_Die : GFSMCondition<NpcFsmController>
{
    public bool CanExecute(NpcFsmController entity, int lastState, int changeState, params object[] args)
    {
        // Same rule as NpcFightCondition_Born: no state may follow Die.
        return lastState != (int)NpcFightState.NpcFightState_Die;
    }
}
