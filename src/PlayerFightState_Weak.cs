/*
 * Sets the weak bool and the Idle trigger, then moves straight to Idle from inside Enter, so this
 * state is only passed through. Enter keeps running after ChangeState returns, so the sound picked
 * by roleTypeId still plays. Roles other than 1 and 2 get none.
 */
using UnityEngine;

public class PlayerFightState_Weak : IGFSMState<PlayerAiController>
{
    public void Enter(PlayerAiController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByBool("weak", true);
        entity.selfController.PlayAnimationByTrigger("Idle", true);

        entity.ChangeState(PlayerFightState.PlayerFightState_Idle);

        if (Singleton<UnitManager>.instance.roleTypeId == 1)
        {
            Singleton<AudioManager>.instance.PlayShort("Audio_A01_XuRuo", false, false);
        }
        else
            if (Singleton<UnitManager>.instance.roleTypeId == 2)
            {
                Singleton<AudioManager>.instance.PlayShort("Audio_A02_breath", false, false);
            }
    }

    public void Exit(PlayerAiController entity, params object[] args)
    {

    }

    public void FixedUpdate(PlayerAiController entity, params object[] args)
    {
    }

    public void LateUpdate(PlayerAiController entity, params object[] args)
    {
    }
    public void Remove(PlayerAiController entity, params object[] args)
    {
    }

    public void Update(PlayerAiController entity, params object[] args)
    {
    }
}
