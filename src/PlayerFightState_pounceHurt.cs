/*
 * Handles the player being hit while held by a pouncing monster. Enter closes open UI, raises
 * OnPlayerHurt and plays hurt_catch. With no HP left it goes straight to Die; otherwise it
 * registers OnMonsterPounceAttack and starts CheckIdle. Each attack event applies the damage with
 * its sounds and effects and moves to Die at zero HP. CheckIdle returns to Idle once the animator
 * reaches an idle or weak action. Exit stops the coroutine, drops the event and restores the
 * joystick, bag and skill buttons.
 */
using UnityEngine;
using System.Collections;

public class PlayerFightState_pounceHurt : IGFSMState<PlayerAiController>
{
    Coroutine checkIdle;
    PlayerAiController _entity;
    public void Enter(PlayerAiController entity, params object[] args)
    {
        // Kept for OnMonsterPounceAttack, which gets only the event args.
        _entity = entity;
        CloseUI();
        Singleton<EventSystemManager>.instance.ExcuteEvent("OnPlayerHurt");
        entity.selfController.PlayAnimationByTrigger("hurt_catch", true);

        // Returning here skips the event registration and the coroutine, so a dead player takes no
        // more attack events and is not sent back to Idle.
        if (_entity.selfController.SelfData.currentHp <= 0)
        {
            _entity.ChangeState(PlayerFightState.PlayerFightState_Die);
            return;
        }
        Singleton<EventSystemManager>.instance.RegesterEvent("OnMonsterPounceAttack", OnMonsterPounceAttack);
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }
        // Any earlier coroutine is stopped first, so only one of them can call ChangeState.
        checkIdle = _entity.StartCoroutine(CheckIdle(_entity));

        if (Singleton<UIManager>.instance.getUIPanelState("panelBagKB") == true)
        {
            PanelBagControll.instance.CloseBag();
            panelJoystick.instance.openBagBtn.SetActive(true);
        }
    }

    private void OnMonsterPounceAttack(object[] args)
    {
        LostHpInfo lostHp = Util.GetArgs<LostHpInfo>(args, 0);
        _entity.selfController.LostHp(lostHp);
        // A hurtAudio of 0 or less means the attack has no sound of its own. The player's own hurt
        // sound plays either way.
        if (lostHp.hurtAudio > 0)
        {
            _entity.selfController.PlayAudio(lostHp.hurtAudio, false);
        }
        _entity.selfController.PlayAudio(_entity.selfController.SelfData.selfData.hurtAudio, false);
        // Along with the player hurt effect, the ViewColor component on the main camera tints the
        // view red.
        PlayerAnimController.instance.ShowPlayerHurtEffect(1);
        Camera.main.GetComponent<ViewColor>().Play(Color.red, 0.5f, 0.3f, 0f);

        // Each hurtEffect id is looked up in the effect table and played at that entry's bind
        // point.
        if (lostHp.hurtEffect != null)
        {
            for (int i = 0; i < lostHp.hurtEffect.Length; i++)
            {
                ProtoEffectKB node = Singleton<ProtoManager>.instance.ProtoEffectKBMgrTabel.get(lostHp.hurtEffect[i]);
                _entity.selfController.PlayEffect(node.effectName, node.bindPoint, null);
            }
        }

        // death_type is set from the attack before ChangeState, so the animator already has it
        // when Die starts. die_type is zeroed only after the switch.
        if (_entity.selfController.SelfData.currentHp <= 0)
        {
            _entity.selfController.PlayAnimationByFloat("death_type", lostHp.die_type);
            _entity.ChangeState(PlayerFightState.PlayerFightState_Die);
            lostHp.die_type = 0;
        }
    }


    IEnumerator CheckIdle(PlayerAiController entity)
    {
        // Waiting 0.5 s lets the hurt_catch trigger take effect before the idle actions are
        // polled.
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

    void CloseUI()
    {
        Singleton<panelFight>.instance.ShowHideSkillBtn(false);
        // The Tips controller is closed only when it exists. The check on the Tips panel below
        // calls its close again.
        if (Singleton<TipsModelController>.instance)
        {
            Singleton<TipsModelController>.instance.OnClickCloseBtn();
        }

        if (Singleton<UIManager>.instance.getUIPanelState("panelBagKB") == true)
        {
            PanelBagControll.instance.CloseBag();
            panelJoystick.instance.openBagBtn.SetActive(true);
        }

        if (Singleton<UIManager>.instance.getUIPanelState("Tips"))
        {
            Singleton<TipsModelController>.instance.OnClickCloseBtn();
        }
        // The three move events are removed by name alone, with no handler passed.
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayerBeginMove");
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayerMove");
        Singleton<EventSystemManager>.instance.RemoveEvent("OnPlayerStopMove");
    }

    public void Exit(PlayerAiController entity, params object[] args)
    {
        if (checkIdle != null)
        {
            entity.StopCoroutine(checkIdle);
        }
        Singleton<EventSystemManager>.instance.RemoveEvent("OnMonsterPounceAttack", OnMonsterPounceAttack);
        // Cleared here because a stopped coroutine never reaches its own checkIdle = null line.
        checkIdle = null;
        panelJoystick.instance.gameObject.SetActive(true);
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
    }
}
