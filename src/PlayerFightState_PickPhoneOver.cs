/*
 * Phone put-down state. Enter plays putdownphone and starts CheckIdle, which after 0.2 s polls
 * each frame until an idle_fight, idle_normal or weak action plays, then changes to Idle. Exit
 * stops the poll if it is still running and shows the skill buttons that PickPhone hid.
 */
using UnityEngine;
using System.Collections;

public class PlayerFightState_PickPhoneOver : IGFSMState<PlayerAiController>
{
	private Coroutine checkIdle;

	public PlayerFightState_PickPhoneOver ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		entity.selfController.PlayAnimationByTrigger ("putdownphone");
		// A poll left over from an earlier entry is stopped first, so two polls don't both try to
		// change state.
		if (checkIdle != null)
			entity.StopCoroutine (checkIdle);
		checkIdle = entity.StartCoroutine (CheckIdle (entity));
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

		checkIdle = null;
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
		if (checkIdle != null) {
			entity.StopCoroutine (checkIdle);
			checkIdle = null;
		}
        panelFight.instance.ShowHideSkillBtn(true);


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
