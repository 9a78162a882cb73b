/*
 * Weapon-break state. Unless the weapon's useTime is negative, it swaps in the weapon from
 * ChangeWeapon(3000, 3000, 1000, 1000) and goes to Die if hp is now 0 or less. Otherwise it plays
 * the break sound and the flick trigger. A coroutine then waits 0.5 s and polls each frame until
 * an idle-type action plays, then switches to Idle.
 */
using UnityEngine;
using System.Collections;

public class PlayerFightState_Flick : IGFSMState<PlayerAiController>
{
	private Coroutine checkIdle;

	public PlayerFightState_Flick ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		// A negative useTime sends the player straight back to Idle, with no weapon change or
		// animation.
		if (entity.selfController.SelfData.CurrentWeapon.useTime < 0) {
			entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
			return;
		}

		// The break audio is read before ChangeWeapon, so it comes from the broken weapon and not
		// from the bare hands that replace it.
		string breakAudio = entity.selfController.SelfData.CurrentWeapon.weaponBreakAudio;
		entity.selfController.ChangeWeapon (3000, 3000, 1000, 1000);
		if (entity.selfController.SelfData.currentHp <= 0) {
			entity.ChangeState (PlayerFightState.PlayerFightState_Die);
			return;
		}

		if (!string.IsNullOrEmpty (breakAudio)) {
			Singleton<AudioManager>.instance.PlayShort (breakAudio, false, false);
		}

		entity.selfController.PlayAnimationByTrigger ("flick");
		// Any earlier CheckIdle still running is stopped first, so only one poll changes state.
		if (checkIdle != null)
            entity.StopCoroutine (checkIdle);
		checkIdle = entity.StartCoroutine (CheckIdle (entity));
	}

	private IEnumerator CheckIdle (PlayerAiController entity)
	{
		yield return new WaitForSeconds (0.5f);

		while (true) {
			if (entity.selfController.IsPlayAction ("idle_fight", 0) || entity.selfController.IsPlayAction ("idle_normal", 0) ||entity.selfController.IsPlayAction ("weak", 0)) {
				entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
				break;
			}
			yield return 0;
		}
         
		checkIdle = null;
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
        if(checkIdle != null)
        entity.StopCoroutine (checkIdle);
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
        

    }

}
