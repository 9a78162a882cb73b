/*
 * Phone pickup state. Enter cancels attack and movement, plays pickupphone, hides the skill
 * buttons and clears the weapon's release effects. Exit, Update and the other callbacks are empty,
 * so nothing here leaves the state. The buttons are shown again in PickPhoneOver's Exit.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerFightState_PickPhone : IGFSMState<PlayerAiController>
{

	public PlayerFightState_PickPhone ()
	{

	}

	public void Enter (PlayerAiController entity, params object[] args)
	{
        
		entity.selfController.ClearAttack ();
		entity.selfController.StopMove ();
        entity.selfController.PlayAnimationByTrigger("pickupphone");
        panelFight.instance.ShowHideSkillBtn(false);
        
        List<int> ids = entity.selfController.SelfData.CurrentWeapon.release_effect;
        entity.selfController.ClearEffect(ids.ToArray());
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

    }

}
