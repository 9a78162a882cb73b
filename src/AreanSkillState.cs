/*
 * Holds the hero and pet special-skill states. The pet state casts the pet skill when its cooldown
 * is ready. Automated fighters cast it at once, while the player's camp waits for a button
 * request. The hero skill state plays the anger animation and hands control back when the fighter
 * returns to Idle.
 */
using UnityEngine;

public class ArenaPetSkill : IGFSMState<ArenaFightController>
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
        if (entity.selfController.curOwnerPet != null && entity.selfController.state != (int)StateMachine.State.Die && entity.cd[ArenaFightState.ArenaPetSkill].CurrentCD <= 0)
        {
            // Lights the pet button; the flag is cleared again as soon as the skill is cast.
            entity.canReleasePetSkill = true;
            // Camps other than 1 always cast on their own; camp 1 casts by itself only with auto
            // skill on.
            if (entity.openAutoSkill || entity.selfController.campID != 1)
            {
                entity.canReleasePetSkill = false;
                entity.selfController.curOwnerPet.CallSpacialSkill();
                entity.cd[ArenaFightState.ArenaPetSkill].Reset();
            }
            else if (entity.releasePetSkill)
            {
                //暂停移动
                entity.fsm.SetUpdateArgs((int)ArenaFightState.ArenaCheckMoveState, false);
                entity.canReleasePetSkill = false;
                entity.selfController.curOwnerPet.CallSpacialSkill();
                entity.cd[ArenaFightState.ArenaPetSkill].Reset();
            }
        }
        // A request is consumed or dropped each frame, so a click made while the pet skill is
        // unavailable is not queued.
        entity.releasePetSkill = false;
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

public class ArenaSkill : IGFSMState<ArenaFightController>
{
    #region state logic functions
    public void Enter(ArenaFightController entity, params object[] args)
    {
        if (entity.targetController != null && entity.targetController.selfController.state != (int)StateMachine.State.Die)
        {
            // Clears the ready flag so the button cannot start the skill again during the
            // animation.
            entity.canReleaseSkill = false;
            entity.ChangePlayerAnima((int)(StateMachine.State.ProtoExUse_Anger));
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
        // Idle marks the end of the skill animation.
        if (entity.selfController.state == (int)StateMachine.State.Idle)
        {
            entity.ChangeState(ArenaFightState.ArenaCheckTargetDie);
        }
    }

    public void Remove(ArenaFightController entity, params object[] args)
    {

    }
    #endregion
}
