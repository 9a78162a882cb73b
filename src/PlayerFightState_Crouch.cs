/*
 * Crouch state that clears the weapon's release effects and plays the crouch trigger. For as long
 * as it lasts, it hides the skill buttons and joystick and blurs the main camera every frame. Once
 * the crouch action has played past 0.6, it keeps stopping monster AI, which Die's revival path
 * resumes with StopMonstorAI(false). Exit undoes the UI and blur changes and plays crouch_break.
 */
using System.Collections.Generic;
using UnityEngine;



public class PlayerFightState_Crouch : IGFSMState<PlayerAiController>
{
    bool isFirst;

	public PlayerFightState_Crouch ()
	{

    }

	public void Enter (PlayerAiController entity, params object[] args)
	{
		List<int> ids = entity.selfController.SelfData.CurrentWeapon.release_effect;
		entity.selfController.ClearEffect (ids.ToArray ());
        entity.selfController.PlayAnimationByTrigger("crouch");
    }

	public void Exit (PlayerAiController entity, params object[] args)
	{
        // Exit restores the skill buttons that Update hides every frame, and clears its blur.
        panelFight.instance.ShowHideSkillBtn(true);
        panelJoystick.instance.gameObject.SetActive(true);
        Camera.main.GetComponent<CameraEffect>().blurRadius = 0;
        entity.selfController.PlayAnimationByTrigger("crouch_break");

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
        // These run every frame rather than once in Enter, so anything that shows the buttons
        // again during the crouch is hidden on the next frame.
        panelFight.instance.ShowHideSkillBtn(false);
        panelJoystick.instance.gameObject.SetActive(false);

        Camera.main.GetComponent<CameraEffect>().blurRadius = 5;

        if(entity.selfController.IsPlayAction("crouch",0) && entity.selfController.GetCurrActionPlayTime()>0.6f && !isFirst)
        {
            isFirst = true;
           
        }

        if (entity.selfController.IsPlayAction("crouch", 0) && entity.selfController.GetCurrActionPlayTime() > 0.6f)
        {
            
            PlayerAnimController.instance.StopMonstorAI(true);
        }

        
    }
}
