/*
 * Plays the collcet animation trigger on entry, then returns the player to the idle fight state
 * once the animator is back in an idle_fight, idle_normal or weak action. Update holds off that
 * check for one second after Enter.
 */
using UnityEngine;

public class PlayerFightState_Collcet : IGFSMState<PlayerAiController>
{
	private float timer;

	public PlayerFightState_Collcet ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		entity.selfController.PlayAnimationByTrigger ("collcet", true);
        timer = 1f;
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
       
    }

	public void FixedUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void LateUpdate (PlayerAiController entity, params object[] args)
	{

	}

	public void Remove (PlayerAiController entity, params object[] args)
	{

	}

	public void Update (PlayerAiController entity, params object[] args)
	{
        if (timer > 0)
        {
            // Time.deltaTime is scaled, so this countdown stalls while Time.timeScale is 0.
            timer -= Time.deltaTime;
            return;
        }

		if (entity.selfController.IsPlayAction ("idle_fight", 0) || entity.selfController.IsPlayAction ("idle_normal", 0) ||entity.selfController.IsPlayAction ("weak", 0)) {
			entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
		}
	}
}
