/*
 * Holds two states of the per-fighter arena state machine. The opening state starts the
 * enemy-check loop and the movement check. The end state reports a win for the fighter's camp to
 * the manager.
 */
using UnityEngine;

public class ArenaGameOver : IGFSMState<ArenaFightController>
{
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
        // Win ignores any camp other than the manager's winCampID and reports only once, so a
        // fighter of another camp reaching this state reports nothing.
        entity.manager.Win(entity.selfController.campID);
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

public class AreanBeginState : IGFSMState<ArenaFightController>
{
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
        // CheckEnemy is registered as a fixed state before the machine switches to it, and the
        // hero skill cooldown is restarted at the opening.
        entity.fsm.AddFixedState((int)ArenaFightState.ArenaCheckEnemyState);
        entity.ChangeState(ArenaFightState.ArenaCheckEnemyState);

        entity.cd[ArenaFightState.ArenaSkill].Reset();
        entity.fsm.AddFixedState((int)ArenaFightState.ArenaCheckMoveState);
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
