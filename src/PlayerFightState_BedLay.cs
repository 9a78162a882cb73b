/*
 * Keeps the player lying on a bed until they get up or run out of time. Enter reads lay_type from
 * the first argument, starts the lie-down animation, and waits in a coroutine for layIdle before
 * listening to joystick movement. A joystick move or an OnSendBadLayUp event both run LayUp_ByBed.
 * LayUp_ByBed plays the get-up animation, forwards the lay type as OnSendBadLayUp_ToFSM, and
 * checks for idle before returning to Idle. Meanwhile Update hides the skill buttons, regenerates
 * one HP per second, and kills the player once the lying time reaches playerDieTime.
 */
using UnityEngine;
using System.Collections;


public class PlayerFightState_BedLay : IGFSMState<PlayerAiController>
{
	private Coroutine checkIdle;
	public PlayerAiController entityDate;
	private int lay_type;

	/// <summary>
	/// Unscaled seconds spent in a lying animation, compared with playerDieTime. It is reset on
	/// Enter, on getting up and on Exit.
	/// </summary>
	private float layTime;
	/// <summary>
	/// Carries the fraction of a second left over between HP ticks.
	/// </summary>
	private float addHpTime;

	public void Enter (PlayerAiController entity, params object[] args)
	{
		entityDate = entity;
		layTime = 0;
		lay_type = Util.GetArgs<int> (args, 0);
		entity.selfController.PlayAnimationByFloat ("lay_type", (float)lay_type);
		entity.selfController.PlayAnimationByBool ("bed_lay_down", true);
		entityDate.selfController.PlayAnimationByBool ("bed_lay_up", false);
		entity.selfController.PlayAnimationByBool ("dinner_struggle", false);

		entity.StartCoroutine (IsLay_Down());
		// Removed in Exit together with the joystick subscription.
		Singleton<EventSystemManager>.instance.RegesterEvent("OnSendBadLayUp",GetLayUpMessage);
	}

	private void GetLayUpMessage(object[] args)
	{
		lay_type = Util.GetArgs<int>(args, 0);
		LayUp_ByBed ();
	}

	private IEnumerator IsLay_Down()
	{
		// Joystick input is hooked only once layIdle plays, so moving the stick during the
		// lie-down animation has no effect.
		while (!entityDate.selfController.IsPlayAction (AnimationType.layIdle)) {

			yield return 0;
		}

		entityDate.selfController.PlayAnimationByBool ("bed_lay_down", false);

        EasyJoystick.On_JoystickMove += _handlerJoystickMove;

	}

	private void _handlerJoystickMove (MovingJoystick move)
	{

		LayUp_ByBed ();
		// Unsubscribing after the first move stops repeated stick input from restarting the
		// get-up.
		EasyJoystick.On_JoystickMove -= _handlerJoystickMove;
	}

	private void LayUp_ByBed () {

		if (entityDate == null) {
			return;
		}
		entityDate.selfController.PlayAnimationByFloat ("lay_type", (float)lay_type);
		entityDate.selfController.PlayAnimationByBool ("bed_lay_up", true);
		Singleton<EventSystemManager>.instance.ExcuteEvent("OnSendBadLayUp_ToFSM", lay_type);
		
		if (checkIdle != null) {
			entityDate.StopCoroutine (checkIdle);
		}
		checkIdle = entityDate.StartCoroutine (ChangeIdle ());
		// Zeroing layTime restarts the death timer from the moment of getting up.
		layTime = 0;
        Singleton<panelFight>.instance.surveyBtn.SetActive(true);
    }

	private IEnumerator ChangeIdle()
	{
		// After one second, checks each frame for an idle or weak animation. It then returns to
		// Idle, lowers bed_lay_up and calls StopMonstorAI(false).
		yield return new WaitForSeconds (1);
		while (true) {
			if (entityDate.selfController.IsPlayAction (AnimationType.idle_fight) ||
                entityDate.selfController.IsPlayAction (AnimationType.idle_normal) || 
                entityDate.selfController.IsPlayAction(AnimationType.weak)) {
                entityDate.ChangeState (PlayerFightState.PlayerFightState_Idle);
                entityDate.selfController.PlayAnimationByBool ("bed_lay_up", false);
				PlayerAnimController.instance.StopMonstorAI (false);
				break;
			}
			yield return 0;
		}
		checkIdle = null;
		PlayerAnimController.instance.ChangeCameraTriggerState (false);
	}

	public void Exit (PlayerAiController entity, params object[] args)
	{
		layTime = 0;
		if (checkIdle != null) {
			entity.StopCoroutine (checkIdle);
		}
		entityDate.selfController.PlayAnimationByBool ("bed_lay_up", false);
		entity.selfController.PlayAnimationByBool ("bed_lay_down", false);
		entity.selfController.PlayAnimationByBool ("dinner_struggle", false);
		Singleton<panelFight>.instance.ShowHideSkillBtn(true);
		Singleton<EventSystemManager>.instance.RemoveEvent("OnSendBadLayUp", GetLayUpMessage);
		EasyJoystick.On_JoystickMove -= _handlerJoystickMove;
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
        if (Singleton<panelFight>.instance == null)
        {
            return;
        }
        Singleton<panelFight>.instance.ShowHideSkillBtn(false);
        if (entity.selfController.IsPlayAction(AnimationType.layDown) ||
			entity.selfController.IsPlayAction(AnimationType.layIdle) ||
			entity.selfController.IsPlayAction(AnimationType.dinner_struggle) ||
			entity.selfController.IsPlayAction(AnimationType.zhengzha)) {
			
			layTime += Time.unscaledDeltaTime;
		}
		// Once the limit is reached, a hit equal to current HP takes HurtPlayer's lethal branch.
		// lay_type 0, 1 and 2 pick hurt and death types 4, 5 and 7; any other lay_type triggers
		// nothing.
		if (layTime >= PlayerAnimController.instance.playerDieTime) {
			switch (lay_type) {
			case 0:
				entity.HurtPlayer (entity.selfController.SelfData.currentHp, null, null, 4.0f, 4.0f);
				break;
			case 1:
				entity.HurtPlayer (entity.selfController.SelfData.currentHp, null, null, 5.0f, 5.0f);
				break;
			case 2:
				entity.HurtPlayer (entity.selfController.SelfData.currentHp, null, null, 7.0f, 7.0f);
				break;
			}
		}
		// Regeneration runs only while HP is above 0 and below max, and outside the death
		// animation. For example, addHpTime reaching 1.3 adds 1 HP and keeps 0.3 toward the next
		// tick.
		if (entity.selfController.SelfData.currentHp < entity.selfController.SelfData.selfData.maxHp && !entity.selfController.IsPlayAction(AnimationType.death) && entity.selfController.SelfData.currentHp > 0) {
			addHpTime += Time.unscaledDeltaTime;
			if (addHpTime >= 1) {
				entity.selfController.SelfData.currentHp += 1;
				addHpTime -= 1;
			}
		}
	}

}
