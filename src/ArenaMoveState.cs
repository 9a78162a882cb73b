/*
 * Walks the fighter toward its target until it is within the AI's approach distance, then hands
 * back to CheckEnemy. A dead target sends it to CheckTargetDie instead.
 */
using UnityEngine;

public class ArenaMoveState : IGFSMState<ArenaFightController>
{
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {

    }

    public void Exit(ArenaFightController entity, params object[] args)
    {

    }

    public void Update(ArenaFightController entity, params object[] args)
    {
        float dis = Vector3.Distance(entity.transform.position, entity.targetController.transform.position);
        if (entity.targetController.selfController != null &&
        entity.targetController.selfController.state == (int)StateMachine.State.Die ||
        entity.targetController.selfController == null)
        {
            entity.ChangeState(ArenaFightState.ArenaCheckTargetDie);
            return;
        }
        // With moveToEnemyDistance 2, a target 3 away keeps the fighter moving; at 2 or less it
        // stops and CheckEnemy decides again.
        if (dis > entity.aiData.moveToEnemyDistance)
        {
            entity.selfController.mover.ForwardMove(entity.targetController.transform);
        }
        else
        {
            entity.ChangeState(ArenaFightState.ArenaCheckEnemyState);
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
