/*
 * Handles the player being held by a pouncing NPC. Enter reads the pounce type and the holding NPC
 * from args, plays the caught animation, hides the skill button and the bag, and plays a sound on
 * its own GameObject. Update returns to Idle once that NPC's FSM is in NpcFightState_Idle, removes
 * the sound while the QTE panel is up and toggles the bag button. The OnMonsterPounceBreak event,
 * registered in Enter and removed in Exit, starts CheckIdle, which moves to Idle once the animator
 * settles. _entity, audioObj and checkIdle are shared across these paths.
 */
using UnityEngine;
using System.Collections;

public class PlayerFightState_Pounce : IGFSMState<PlayerAiController>
{
    /// <summary>
    /// Set in Enter so the event handler and coroutine, which get no entity argument, can reach the
    /// controller.
    /// </summary>
    private PlayerAiController _entity;
    private Coroutine checkIdle;
    private GameObject audioObj;
    private NpcFsmController npc;
    public void Enter(PlayerAiController entity, params object[] args)
    {
        if (entity == null)
            return;
        _entity = entity;
        entity.selfController.PlayAnimationByTrigger("catch_idle", true);
        entity.selfController.ClearAttack();
        int type = Util.GetArgs<int>(args, 2);
        // args[0] and args[1] are not read here: the int type comes from index 2, and index 3
        // gives the NPC whose FSM Update polls every frame.
        npc = Util.GetArgs<NpcFsmController>(args, 3);
        entity.selfController.PlayAnimationByFloat("pounce_type", type);
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounceBreak", OnMonsterPounceBreak);
        var clearEffectList = entity.selfController.SelfData.CurrentWeapon.release_effect;
        entity.selfController.ClearEffect(clearEffectList.ToArray());
       
        if (PanelBagControll.instance)
        {
            PanelBagControll.instance.CloseBag();
        }

        // OnMonsterPounceBreak, Update and Exit each destroy this object through audioObj, and
        // Update creates it again when the QTE panel hides.
        audioObj = new GameObject("Audio_A01_zhengzha");
        Singleton<AudioManager>.instance.PlayShortOnObj(audioObj, "Audio_A01_zhengzha", true, false);
        Singleton<panelFight>.instance.ShowHideSkillBtn(false);
        if(Singleton<UIManager>.instance.getUIPanelState("panelBagKB")== true){
			PanelBagControll.instance.CloseBag();
			panelJoystick.instance.openBagBtn.SetActive(true);
		}
	}

    private void OnMonsterPounceBreak(object[] args)
    {
        // When args[0] is false the catch_break bool is set. args[1] decides whether args[2] is
        // read as beatBackNpc, and it is also the value CheckIdle receives as its isBack
        // parameter.
        bool isBack = GFSM<PlayerAiController>.GetArgs<bool>(args, 0);
        bool needEvent = GFSM<PlayerAiController>.GetArgs<bool>(args, 1);
        if (!isBack)
        {
            _entity.selfController.PlayAnimationByBool("catch_break", true);
        }
		if(audioObj){
			GameObject.Destroy(audioObj);
		}

        // Stopping an earlier CheckIdle keeps a repeated break event from running two coroutines
        // that would both call ChangeState.
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }
        if (needEvent)
            _entity.beatBackNpc = Util.GetArgs<NpcFsmController>(args, 2);

        checkIdle = _entity.StartCoroutine(CheckIdle(_entity, needEvent));
        Singleton<panelFight>.instance.skillBtn.SetActive(true);
        Singleton<panelFight>.instance.ShowHideSkillBtn(true);
    }

    IEnumerator CheckIdle(PlayerAiController entity, bool isBack)
    {
        // When isBack is false the loop exits on its first pass, so the change to Idle comes right
        // after this 0.6 s delay.
        yield return new WaitForSeconds(0.6f);
        while (true)
        {
            // hurt_catch_break only counts once GetCurrActionPlayTime is above 0.5. Any of the
            // idle or weak actions counts at once.
            if (entity.selfController.IsPlayAction("idle_fight", 0) || entity.selfController.IsPlayAction("idle_normal", 0) ||
                entity.selfController.IsPlayAction("weak", 0) ||( entity.selfController.IsPlayAction("hurt_catch_break", 0) && entity.selfController.GetCurrActionPlayTime()>0.5f) || !isBack)
            {
                entity.ChangeState(PlayerFightState.PlayerFightState_Idle, isBack);
                break;
            }
            yield return 0;
        }
        checkIdle = null;
    }

    public void Exit(PlayerAiController entity, params object[] args)
    {
		if(audioObj){
			GameObject.Destroy(audioObj);
		}
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }
        // Clearing catch_break leaves the animator bool false for the next pounce.
        entity.selfController.PlayAnimationByBool("catch_break", false);
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMonsterPounceBreak", OnMonsterPounceBreak);
		panelJoystick.instance.openBagBtn.SetActive(true);
        Singleton<panelFight>.instance.ShowHideSkillBtn(true);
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
        // If the holding NPC has gone back to idle, the hold ends without a break event, so the
        // QTE is stopped and the player is sent to Idle.
        if ((npc.fsm.CurrentState == (int)NpcFightState.NpcFightState_Idle))
        {
            entity.selfController.PlayAnimationByTrigger("Idle",true);
			Singleton<panelFight>.instance.StopQte();
            entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
        }

        // Unity's bool test on a destroyed object is false. So while qteBenginner is shown the
        // sound object is destroyed, and once it hides a new object with the same sound is made.
        if (Singleton<panelFight>.instance.qteBenginner.activeSelf && audioObj)
        {
            GameObject.Destroy(audioObj);
            
        }
        else if (!Singleton<panelFight>.instance.qteBenginner.activeSelf && !audioObj)
        {
            audioObj = new GameObject("Audio_A01_zhengzha");
            Singleton<AudioManager>.instance.PlayShortOnObj(audioObj, "Audio_A01_zhengzha", true,false);
        }

        // The bag button is hidden only while hurt_catch_break plays and shown on every other
        // frame.
        if (entity.selfController.IsPlayAction("hurt_catch_break", 0))
        {
            panelJoystick.instance.openBagBtn.SetActive(false);
        }
        else
        {
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }
}
