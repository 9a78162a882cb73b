/*
 * Plays the use_medicine animation and keeps the joystick sprite and bag button hidden every
 * frame. CheckIdle then sees the animator back in an idle or weak action and moves the player to
 * Idle. Exit stops the coroutine if it is still running and restores the skill button, the touch
 * sprite state and the bag button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerFightState_UseMedicine : IGFSMState<PlayerAiController>
{
    private Coroutine checkIdle;
    public void Enter(PlayerAiController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByTrigger("use_medicine", true);
        // Restarting the coroutine on re-entry stops an older one from also calling ChangeState.
        if (checkIdle != null)
        {
            entity.StopCoroutine(checkIdle);
        }
        checkIdle = entity.StartCoroutine(CheckIdle(entity));
        Singleton<panelFight>.instance.ShowHideSkillBtn(false);
    }

    private IEnumerator CheckIdle(PlayerAiController entity)
    {
        // An idle action still playing from before the trigger would end the state at once, so
        // polling waits 0.5 s.
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            if (entity.selfController.IsPlayAction("idle_fight", 0) || entity.selfController.IsPlayAction("idle_normal", 0) ||
                entity.selfController.IsPlayAction("weak", 0))
            {
                entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
                break;
            }
            yield return 0;
        }
        checkIdle = null;
    }

    public void Exit(PlayerAiController entity, params object[] args)
    {
        if (checkIdle != null)
        {
            entity.StopCoroutine(checkIdle);
        }
        Singleton<panelFight>.instance.ShowHideSkillBtn(true);
        panelJoystick.instance.SetTouchSpriteState(false,true);
        panelJoystick.instance.openBagBtn.SetActive(true);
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
        // Repeated every frame, so the sprite and bag button stay hidden even if other code shows
        // them. Exit shows them again.
        panelJoystick.instance.isShowSprite(false);
        panelJoystick.instance.openBagBtn.SetActive(false);
    }
}
