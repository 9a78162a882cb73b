/*
 * Hit reaction. Enter takes a LostHpInfo from args[0], applies it, and cuts off movement by
 * stopping the player and removing the three move events that Move registers. It plays the hurt
 * sound and effects and goes to Die if hp is 0 or less. Otherwise it plays the hurt animation and
 * starts CheckIdle, which waits for an idle-type action and then picks Die or Idle. Exit and
 * Update restore the bag and skill buttons that Enter hides.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerFightState_Hurt : IGFSMState<PlayerAiController>
{
	private LostHpInfo lostHpInfo;
	private Coroutine checkIdle;
    PlayerAiController _entity;

	public PlayerFightState_Hurt ()
	{
	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
		lostHpInfo = GFSM<PlayerAiController>.GetArgs<LostHpInfo> (args, 0);
		entity.selfController.LostHp (lostHpInfo);
		List<int> ids = entity.selfController.SelfData.CurrentWeapon.release_effect;
		entity.selfController.ClearEffect (ids.ToArray ());
        _entity = entity;
        //玩家受到攻击时关闭打开的UI界面       
        panelFight.instance.ShowHideSkillBtn(false);
        if (TipsModelController.instance)
        {
            TipsModelController.instance.OnClickCloseBtn();
        }
        // Removing these handlers stops joystick events from moving the player during the hit;
        // Move's Enter registers them again.
        Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerBeginMove");
		Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerMove");
		Singleton<EventSystemManager>.instance.RemoveEvent ("OnPlayerStopMove");
		_entity.selfController.StopMove ();

		if (lostHpInfo.hurtAudio > 0) {
			entity.selfController.PlayAudio(lostHpInfo.hurtAudio,false);
		}
		PlayerAnimController.instance.ShowPlayerHurtEffect (1f);
		// This check comes after the sound and screen effect, so a killing blow still gets them
		// before Die.
		if (entity.selfController.SelfData.currentHp <= 0) {
			entity.ChangeState (PlayerFightState.PlayerFightState_Die);
			return;
		}

		Singleton<EventSystemManager>.instance.ExcuteEvent ("OnPlayerHurt");
		// A negative hurtType plays no hurt animation; a value of 0 or more is passed to the
		// hurt_hype float before the trigger.
		if (lostHpInfo.hurtType >= 0) {
			entity.selfController.PlayAnimationByFloat ("hurt_hype", lostHpInfo.hurtType);
			entity.selfController.PlayAnimationByTrigger ("hurt", true);
		}

		if (UnitManager.instance.roleTypeId == 1) {
            entity.selfController.PlayAudio(entity.selfController.SelfData.selfData.hurtAudio, true);

        }

        Camera.main.GetComponent<ViewColor>().Play(Color.red, 0.5f, 0.3f, 0f);

        if (lostHpInfo.hurtEffect != null) {
			for (int i = 0; i < lostHpInfo.hurtEffect.Length; i++) {
				ProtoEffectKB pe = ProtoManager.instance.ProtoEffectKBMgrTabel.get (lostHpInfo.hurtEffect [i]);
				entity.selfController.PlayEffect (pe.effectName, pe.bindPoint);
			}
		}
		if (checkIdle != null)
			entity.StopCoroutine (checkIdle);
		checkIdle = entity.StartCoroutine (CheckIdle (entity));
	}

	private IEnumerator CheckIdle (PlayerAiController entity)
	{
		yield return new WaitForSeconds (0.5f);

		while (true) {

			if (entity.selfController.IsPlayAction ("idle_fight", 0) || entity.selfController.IsPlayAction ("idle_normal", 0) ||entity.selfController.IsPlayAction ("weak", 0)) {

				// Hp is checked again once the player is back in an idle-type action, giving Die
				// instead of Idle when it is 0 or less.
				if (entity.selfController.SelfData.currentHp <= 0) {
					entity.ChangeState (PlayerFightState.PlayerFightState_Die);
					yield break;
				}
				entity.ChangeState (PlayerFightState.PlayerFightState_Idle);
				break;
			}
			yield return 0;
		}

		// This cleanup runs only after the break to Idle; the yield break to Die skips it.
		checkIdle = null;

        //玩家受攻击
        if (UIManager.instance.getUIPanelState("panelBagKB"))
        {
            PanelBagControll.instance.CloseBag();
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
        if (UIManager.instance.getUIPanelState("Tips"))
        {
            TipsModelController.instance.OnClickCloseBtn();
        }
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
		if (checkIdle != null)
			entity.StopCoroutine (checkIdle);
		checkIdle = null;
        panelJoystick.instance.openBagBtn.SetActive(true);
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
        // The bag button stays hidden only while the hurt action plays.
        if (entity.selfController.IsPlayAction("hurt", 0))
        {
            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelJoystick.instance.openBagBtn.SetActive(true);
        }

    }
}
