/*
 * Holds the combat states each arena fighter cycles through. CheckEnemy is the hub: it faces the
 * target and flags when the hero skill is ready. It then sends control to Move when the target is
 * beyond warning range, to Skill when auto-skill is on, or else to Attack. Attack plays the normal
 * combo and returns through CheckTargetDie, which keeps a living target, picks the nearest living
 * enemy, or ends the fight in GameOver when none remains. Die handles a fighter's death once and
 * reports a fully fallen camp to the manager.
 */
using UnityEngine;

public class ArenaAttackState : IGFSMState<ArenaFightController>
{
    /// <summary>
    /// Set on entry to the hero's combo count plus one.
    /// </summary>
    int _heroComboValue = 0;
    /// <summary>
    /// Cleared once the combo has run out or the fighter has died; LateUpdate waits on it before
    /// leaving the state.
    /// </summary>
    bool _bNormalSkillPlaying = true;

    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
        _bNormalSkillPlaying = true;
        _heroComboValue = entity.selfController.heroData.lian_zhao + 1;
        // Restarts the combo at its first step, but only while the target is alive.
        if (entity.targetController != null && entity.targetController.selfController.state != (short)StateMachine.State.Die)
            entity.selfController.fighter._ComboSkillCurCount = PlayerCompFight.ComboNum.Skill_Combo1;
    }

    void Attack(PlayerController controller)
    {
        if (!_bNormalSkillPlaying)
            return;

        controller.state = (int)StateMachine.State.Attack;
        if (controller.state == (int)StateMachine.State.Die)
        {
            _bNormalSkillPlaying = false;
            return;
        }
        // Stops issuing attacks once the combo counter's numeric value reaches the hero's combo
        // length lian_zhao.
        if ((int)controller.fighter._ComboSkillCurCount >= (int)controller.heroData.lian_zhao)
        {
            _bNormalSkillPlaying = false;
        }
    }

    public void Exit(ArenaFightController entity, params object[] args)
    {

    }

    public void Update(ArenaFightController entity, params object[] args)
    {
        entity.selfController.mover.LookAtToPlayer(entity.targetController.transform);

        // Attacks are issued only while the target stands Idle, so a target busy in another state
        // is faced but not struck.
        if (entity.targetController != null && entity.targetController.selfController.state == (int)StateMachine.State.Idle)
        {
            entity.selfController.mover.LookAtToPlayer(entity.targetController.transform);
            Attack(entity.selfController);
        }
    }

    public void FixedUpdate(ArenaFightController entity, params object[] args)
    {
    }

    public void LateUpdate(ArenaFightController entity, params object[] args)
    {
        // Leaves when the combo has finished and the fighter is back to Idle, or at once when the
        // target has died; CheckTargetDie then decides what comes next.
        if (!_bNormalSkillPlaying && entity.selfController.state == (int)StateMachine.State.Idle || entity.targetController.selfController.state == (int)StateMachine.State.Die)
        {
            entity.ChangeState(ArenaFightState.ArenaCheckTargetDie);
        }
    }

    public void Remove(ArenaFightController entity, params object[] args)
    {

    }
    #endregion
}

public class ArenaCheckEnemyState : IGFSMState<ArenaFightController>
{
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
        // Returns the fighter to Idle each time the hub is entered.
        entity.selfController._setState((int)StateMachine.State.Idle);
    }

    public void Exit(ArenaFightController entity, params object[] args)
    {

    }

    public void Update(ArenaFightController entity, params object[] args)
    {
        // A missing or dead target goes to CheckTargetDie for retargeting before any distance is
        // measured.
        if (entity.targetController == null || (entity.targetController != null && entity.targetController.selfController.state == (int)StateMachine.State.Die))
        {
            entity.ChangeState(ArenaFightState.ArenaCheckTargetDie);
            return;
        }

        entity.selfController.mover.LookAtToPlayer(entity.targetController.transform);

        float dis = Vector3.Distance(entity.transform.position, entity.targetController.transform.position);

        // Only raises the flag that the UI skill button reads; the Skill state clears it again on
        // entry.
        if (entity.cd[ArenaFightState.ArenaSkill].CurrentCD <= 0 && entity.selfController.heroData.curAnger >= entity.selfController.heroData.curAngerMax)
        {
            entity.canReleaseSkill = true;
        }

        // The order sets the priority. With warningDistance 5 and a target 7 away, the fighter
        // moves even if the skill is ready. Within range, a ready auto skill beats a normal
        // attack.
        if (dis > entity.aiData.warningDistance)
        {
            entity.ChangeState(ArenaFightState.ArenaMoveState);
        }
        else if (entity.cd[ArenaFightState.ArenaSkill].CurrentCD <= 0 && entity.selfController.heroData.curAnger >= entity.selfController.heroData.curAngerMax && entity.openAutoSkill)
        {
            if (entity.ChangeState(ArenaFightState.ArenaSkill))
            { }
        }
        else if (entity.cd[ArenaFightState.ArenaAttackState].CurrentCD <= 0 && entity.ChangeState(ArenaFightState.ArenaAttackState))
        {
        }
    }

    public void FixedUpdate(ArenaFightController entity, params object[] args)
    {
    }

    public void LateUpdate(ArenaFightController entity, params object[] args)
    {

    }

    public void Remove(ArenaFightController entity, params object[] args)
    {

    }
    #endregion
}

public class ArenaCheckTargetDie : IGFSMState<ArenaFightController>
{
    #region state logic functions
    /// <summary>
    /// Entered after every attack or skill. A living target is kept; otherwise the attack cooldown
    /// is zeroed so the next attack is not delayed, and a new target is sought.
    /// </summary>
    public void Enter(ArenaFightController entity, params object[] args)
    {
        //找新目标
        if (entity.targetController == null || (entity.targetController.selfController.heroData.curHp == 0) ||
            entity.targetController.selfController.state == (int)StateMachine.State.Die)
        {
            //重置CD
            entity.cd[ArenaFightState.ArenaAttackState].CurrentCD = 0;
            // Gets the nearest living fighter of another camp, or null when none is left, which
            // ends the fight.
            entity.targetController = entity.manager.GetNearEnemy(entity);
            if (entity.targetController == null)
            {
                // GameOver then calls Win with this fighter's camp.
                entity.ChangeState(ArenaFightState.ArenaGameOver);
            }
            else
            {
                entity.ChangeState(ArenaFightState.ArenaCheckEnemyState);
            }
        }
        else
        {
            entity.ChangeState(ArenaFightState.ArenaCheckEnemyState);
        }
    }

    public void Exit(ArenaFightController entity, params object[] args)
    {

    }

    public void Update(ArenaFightController entity, params object[] args)
    {

    }

    public void FixedUpdate(ArenaFightController entity, params object[] args)
    {
    }

    public void LateUpdate(ArenaFightController entity, params object[] args)
    {

    }

    public void Remove(ArenaFightController entity, params object[] args)
    {

    }
    #endregion
}

public class ArenaDieState : IGFSMState<ArenaFightController>
{
    /// <summary>
    /// Kept per state instance, so the death handling below runs once even though Update keeps
    /// being called.
    /// </summary>
    bool die = false;
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
    }

    public void Exit(ArenaFightController entity, params object[] args)
    {

    }

    public void Update(ArenaFightController entity, params object[] args)
    {
        //死亡状态
        if (entity.selfController.state == (int)StateMachine.State.Die && !die)
        {
            die = true;
            // Disabling the CharacterController stops the fallen body from colliding with the
            // living fighters.
            entity.selfController.characterController.enabled = false;
            if (entity.selfController.curOwnerPet != null)
            {
                entity.selfController.curOwnerPet.gameObject.SetActive(false);
            }
            // CheckFailed is true only when every fighter of the camp is dead; Fail then acts only
            // for the manager's winCampID.
            if (entity.manager.CheckFailed(entity.selfController.campID))
            {
                entity.manager.Fail(entity.selfController.campID);
            }
        }
    }

    public void FixedUpdate(ArenaFightController entity, params object[] args)
    {
    }

    public void LateUpdate(ArenaFightController entity, params object[] args)
    {

    }

    public void Remove(ArenaFightController entity, params object[] args)
    {

    }
    #endregion
}
