/*
 * Idle state. Enter caches the Animator once, and when args[0] is true it sends role type 1 to
 * BeatBack while other roles stay idle. Otherwise it starts ChangeIdle unless one is already
 * running, so re-entering doesn't restart it. ChangeIdle waits 5 s when the weak bool is set, then
 * clears it and triggers Idle if the weak action still plays. Update sends the player to Flick
 * once a weapon other than id 3000 has no use counts left.
 */
using System.Collections;
using UnityEngine;

public class PlayerFightState_Idle : IGFSMState<PlayerAiController>
{
	private float fightTimer;
	private float weakTimer;
	private Animator animator;
	private Coroutine changeIdle;

	public PlayerFightState_Idle ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		if (!animator) {
			animator = entity.selfController.GetComponent<Animator> ();
		}
		if (GFSM<PlayerAiController>.GetArgs<bool> (args,0)) {
			if (UnitManager.instance.roleTypeId == 1) {
				entity.ChangeState (PlayerFightState.PlayerFightState_BeatBack);
            }
			// Returning here skips ChangeIdle, so a set weak bool is not cleared on this entry.
			return;
		}
        if (changeIdle == null)
        {
            changeIdle = entity.StartCoroutine(ChangeIdle(entity));
        }
	}

	private IEnumerator ChangeIdle (PlayerAiController entity)
	{
		fightTimer = 5;
		weakTimer = 5;
		if (entity.selfController.GetAnimatorBool ("weak", animator)) {
			while (weakTimer > 0) {
				weakTimer -= Time.deltaTime;
				yield return 0;
            }
            entity.selfController.PlayAnimationByBool ("weak", false);
			if (entity.selfController.IsPlayAction ("weak", 0)) {
				entity.selfController.PlayAnimationByTrigger ("Idle",true);
            }
        }
        changeIdle = null;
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
        if (entity.selfController.SelfData.CurrentWeapon.id!=3000 &&
            entity.selfController.SelfData.useCount<=0 &&
            entity.selfController.SelfData.additionUseCount<=0)
        {
            entity.ChangeState(PlayerFightState.PlayerFightState_Flick);
        }
    }
}
