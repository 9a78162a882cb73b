/*
 * Forward state. It sets the isFightState and forward animator bools, clears the weapon's release
 * effects, and starts a coroutine. After 0.2 s the coroutine polls each frame for an idle_fight,
 * idle_normal or weak action, then changes to Idle. Exit stops that coroutine and clears the
 * forward bool, leaving isFightState set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerFightState_Forward : IGFSMState<PlayerAiController>
{
	private Coroutine checkIdle;
	/// <summary>
	/// Kept from Enter so that Exit stops the coroutine on the same controller that started it.
	/// </summary>
	private PlayerAiController _entity;

	public PlayerFightState_Forward ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		_entity = entity;


		entity.selfController.PlayAnimationByBool ("isFightState", true);
		entity.selfController.PlayAnimationByBool ("forward", true);
		List<int> ids = entity.selfController.SelfData.CurrentWeapon.release_effect;
		entity.selfController.ClearEffect (ids.ToArray ());
        if (checkIdle != null)
            _entity.StopCoroutine(checkIdle);
        checkIdle = _entity.StartCoroutine(CheckIdle(_entity));

    }

	private IEnumerator CheckIdle (PlayerAiController entity)
	{
		yield return new WaitForSeconds (0.2f);

		while (true) {
			if (entity.selfController.IsPlayAction ("idle_fight", 0) || entity.selfController.IsPlayAction ("idle_normal", 0) ||entity.selfController.IsPlayAction ("weak", 0)) {
				entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
				break;
			}
			yield return 0;
		}

		// Only reached through the break, after the change to Idle.
		checkIdle = null;
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
        if (checkIdle != null)
            _entity.StopCoroutine (checkIdle);
        checkIdle = null;
		entity.selfController.PlayAnimationByBool ("forward", false);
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
