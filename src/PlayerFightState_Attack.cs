/*
 * Runs one weapon attack for the player. Enter either drops straight to Idle, swaps to weapon 3000
 * when the uses are gone, starts a counter through BeatBack, or calls Attack with the weapon's
 * damage. It then starts a CheckIdle coroutine and subscribes to OnUseCountConsume. The coroutine
 * returns the machine to Idle once an idle or weak animation plays, or to Flick when the weapon is
 * used up. Exit stops the coroutine and unsubscribes, and Update fires the weapon's release
 * effects once near the start of attack_combo1.
 */
using System.Collections;
using UnityEngine;

public class PlayerFightState_Attack : IGFSMState<PlayerAiController>
{
    /// <summary>
    /// Handle to the running CheckIdle coroutine, kept so that a later Enter or Exit can stop it.
    /// </summary>
    private Coroutine checkIdle;
    private PlayerAiController _entity;
    /// <summary>
    /// True when the item definition has a negative useTime. It exempts the weapon from every
    /// use-count check in this state.
    /// </summary>
    private bool isUseAll;

    /// <summary>
    /// Reset to true on Exit, so each entry plays the release effects once.
    /// </summary>
    private bool isShowEffect = true;

    public void Enter(PlayerAiController entity, params object[] args)
    {
        _entity = entity;
        var time = 0;
        int commonId = entity.selfController.SelfData.weaponInsID;
        // The item id is the first four digits of the instance id; for example, 30001234 gives
        // 3000. An instance id shorter than four characters makes Substring throw.
        time = int.Parse(commonId.ToString().Substring(0, 4));
        ProtoitemMessage mes = Singleton<ProtoManager>.instance.ProtoItemMessageMgr.get(time);
        isUseAll = mes.useTime < 0;

        // Weapon 3000 does not attack here; the state hands straight back to Idle.
        if (entity.selfController.SelfData.CurrentWeapon.id == 3000)
        {
            entity.ChangeState(PlayerFightState.PlayerFightState_Idle);

        }
        else if (entity.selfController.SelfData.useCount <= 0 && entity.selfController.SelfData.additionUseCount <= 0 && !isUseAll)
        {
            // With no uses left and no exemption, the weapon is replaced by id 3000 before
            // returning to Idle.
            entity.selfController.ChangeWeapon(3000, 3000, 1000, 1000);
            entity.ChangeState(PlayerFightState.PlayerFightState_Idle);

        }
        else
        {
            entity.selfController.PlayAnimationByBool("isFightState", true);
            // A counter needs the beatBack flag, a known NPC, and that NPC within CheckRange for
            // the weapon's beatBackTime. When roleTypeId is not 1, this branch starts neither a
            // counter nor an attack.
            if (entity.beatBack && entity.beatBackNpc != null && entity.selfController.CheckRange(entity.beatBackNpc.transform, entity.selfController.SelfData.CurrentWeapon.beatBackTime))
            {
                if (Singleton<UnitManager>.instance.roleTypeId == 1)
                {
                    entity.ChangeState(PlayerFightState.PlayerFightState_BeatBack);

                }
            }
            else
            {
                entity.selfController.Attack(new AttackInfo{lostHpValue = entity.selfController.SelfData.CurrentWeapon.cutDwonHP });
            }

            if (checkIdle != null)
            {
                entity.StopCoroutine(checkIdle);
            }
            // Stopping any previous coroutine first keeps only one CheckIdle alive per state
            // instance.
            checkIdle = entity.StartCoroutine(CheckIdle(entity));
            // Paired with the RemoveEvent in Exit. The handler sends the state to Flick as soon as
            // a use brings both counters to zero or below.
            Singleton<EventSystemManager>.instance.RegesterEvent("OnUseCountConsume", OnUseCountConsume);
            if (entity.selfController.IsPlayAction(AnimationType.attack_combo1))
            {
                return;
            }
        }

    }

    private void OnUseCountConsume(object[] args)
    {
        var playerData = Util.GetArgs<PlayerData>(args, 0);
        if (playerData.CurrentWeapon.id != 3000 && playerData.useCount <= 0 && playerData.additionUseCount<=0 && !isUseAll)
        {
            _entity.ChangeState(PlayerFightState.PlayerFightState_Flick);
        }
    }

    /// <summary>
    /// A used-up weapon goes to Flick after 0.3 s. Otherwise the coroutine waits 0.5 s, then checks
    /// once per frame (yield return 0) until an idle or weak animation plays. It then picks Flick
    /// or Idle with the same use-count test.
    /// </summary>
    private IEnumerator CheckIdle(PlayerAiController entity)
    {
        if (entity.selfController.SelfData.CurrentWeapon != null && entity.selfController.SelfData.CurrentWeapon.id != 3000 && entity.selfController.SelfData.useCount <= 0 && entity.selfController.SelfData.additionUseCount <= 0 && !isUseAll)
        {
            yield return new WaitForSeconds(0.3f);
            entity.ChangeState(PlayerFightState.PlayerFightState_Flick);
            yield break;
        }
        yield return new WaitForSeconds(.5f);
        while (true)
        {

            if (entity.selfController.IsPlayAction(AnimationType.idle_fight) ||
                entity.selfController.IsPlayAction(AnimationType.idle_normal) ||
                entity.selfController.IsPlayAction(AnimationType.weak))

            {
                if (entity.selfController.SelfData.CurrentWeapon != null && entity.selfController.SelfData.CurrentWeapon.id != 3000 && entity.selfController.SelfData.useCount <= 0 && entity.selfController.SelfData.additionUseCount <= 0 && !isUseAll)
                {
                    entity.ChangeState(PlayerFightState.PlayerFightState_Flick);
                }
                else
                {
                    entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
                }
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
        Singleton<EventSystemManager>.instance.RemoveEvent("OnUseCountConsume", OnUseCountConsume);
        isShowEffect = true;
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
        // The 0.01 to 0.1 play-time window, together with isShowEffect, makes the release effects
        // fire once per entry. Existing copies of the same effects are cleared before they are
        // played.
        if (isShowEffect && entity.selfController.IsPlayAction(AnimationType.attack_combo1) && entity.selfController.GetCurrActionPlayTime() > 0.01f && entity.selfController.GetCurrActionPlayTime() < 0.1f)
        {
            var effects = _entity.selfController.SelfData.CurrentWeapon.release_effect;
            if (effects.Count > 0)
            {
                _entity.selfController.ClearEffect(effects.ToArray());
				_entity.selfController.PlayEffect(effects.ToArray(), null);
            }
            isShowEffect = false;
        }
    }

    private void OnAttackOver()
    {
    }

    private void OnAttack(ProtoAttackTime obj)
    {
        _entity.selfController.OnAttack(0);

    }

}
