/*
 * Carries out the player's counterattack against the NPC stored in beatBackNpc. Enter rejects
 * weapon 3000 with an OnBeatBackFaild event. Otherwise it starts the beatback animation, switches
 * the NPC into its own BeatBack state, clears the controller's beatBack flag and starts an
 * idle-watching coroutine. Each Update calls Attack with OnAttack as the hit callback and turns
 * the two units to face each other. It also pulls the NPC in front of the player and slows time
 * briefly when the counter would bring the NPC's HP to zero or below. Exit restores timeScale,
 * clears the attack timing and unsubscribes OnBeatBackOver.
 */
using System.Collections;
using UnityEngine;

public class PlayerFightState_BeatBack : IGFSMState<PlayerAiController>
{
    /// <summary>
    /// Set on each Enter that passes the weapon check. While it is true, Update keeps the two units
    /// facing each other.
    /// </summary>
    private bool beginBeatBack;
    private PlayerAiController _entity;
    private Coroutine checkIdle;

    /// <summary>
    /// Defaults for the slow-motion effect. Enter overwrites the time and the delay from the
    /// weapon, and Update counts both down in unscaled seconds.
    /// </summary>
    private float show_motion_time = 1.5f; //动作显示时间
    private float show_motion_delay = 0.5f; //动作显示执行

    /// <summary>
    /// The Time.timeScale used during slow motion, a tenth of normal speed.
    /// </summary>
    private float show_motion_force = 0.1f; //动作显示时间差



    public void Enter(PlayerAiController entity, params object[] args)
    {
        if (entity.selfController.SelfData.CurrentWeapon.id == 3000)
        {

            entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
            Singleton<EventSystemManager>.instance.ExcuteEvent("OnBeatBackFaild");
            return;
        }
        _entity = entity;
        entity.selfController.PlayAnimationByTrigger(AnimationType.beatback, true);
        entity.beatBackNpc.ChangeState((int)NpcFsmState.BeatBack);
        // Clearing the flag here means the next Attack entry will not counter again unless
        // OnCheckBeatBack fires again.
        entity.beatBack = false;
        beginBeatBack = true;
        // Removed in Exit. It lets the state jump to Flick once the counter ends with both use
        // counters at zero or below.
        Singleton<EventSystemManager>.instance.RegesterEvent("OnBeatBackOver", OnBeatBackOver);
        if (checkIdle != null)
        {
            entity.StopCoroutine(checkIdle);
        }
        checkIdle = entity.StartCoroutine(CheckIdle(entity));
        // Reloaded on every Enter, because Update uses these values up.
        show_motion_time = _entity.selfController.SelfData.CurrentWeapon.beatBack_ShowMotionTime;
        show_motion_delay = _entity.selfController.SelfData.CurrentWeapon.beatBack_ShowMotionDelay;
    }

    private void OnBeatBackOver(object[] args)
    {
        if (_entity.selfController.SelfData.useCount <= 0 && _entity.selfController.SelfData.CurrentWeapon != null &&
            _entity.selfController.SelfData.additionUseCount <= 0)
        {
            if (checkIdle != null)
            {
                _entity.StopCoroutine(checkIdle);
            }
            checkIdle = null;
            _entity.ChangeState(PlayerFightState.PlayerFightState_Flick);
        }
    }

    /// <summary>
    /// Same timing as the Attack state's check: a spent weapon goes to Flick after 0.3 s. Otherwise
    /// there is a 0.5 s wait, then a check each frame for an idle or weak animation.
    /// </summary>
    private IEnumerator CheckIdle(PlayerAiController entity)
    {
        if (entity.selfController.SelfData.CurrentWeapon != null && entity.selfController.SelfData.CurrentWeapon.id != 3000 && entity.selfController.SelfData.useCount <= 0 && entity.selfController.SelfData.additionUseCount <= 0)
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
                if (entity.selfController.SelfData.CurrentWeapon != null && entity.selfController.SelfData.CurrentWeapon.id != 3000 && entity.selfController.SelfData.useCount <= 0 && entity.selfController.SelfData.additionUseCount <= 0)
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
        // Restores normal speed in case the state is left while slow motion is active.
        Time.timeScale = 1;
        checkIdle = null;
        entity.selfController.ClearAttackTime();
        Singleton<EventSystemManager>.instance.RemoveEvent("OnBeatBackOver", OnBeatBackOver);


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
        // Called every frame with OnAttack and OnAttackOver as callbacks. OnAttack is where uses
        // are spent and the NPC loses HP.
        entity.selfController.Attack(entity.selfController.SelfData.CurrentWeapon.beatBackTime, AnimationType.beatback, false, OnAttack, OnAttackOver);


        // Slow motion applies only to a lethal counter. For example, an NPC at 40 HP hit with
        // beatBackAttackValue 50 gives -10. Once show_motion_delay has elapsed, time then runs at
        // show_motion_force until show_motion_time is used up. Using unscaled delta keeps both
        // countdowns in real seconds even while the game is slowed.
        if (entity.selfController.IsPlayAction(AnimationType.beatback) && _entity.beatBackNpc.selfController.SelfData.currentHp - _entity.selfController.SelfData.CurrentWeapon.beatBackAttackValue <= 0)
        {
            if (show_motion_delay <= 0)
            {
                if (show_motion_time > 0)
                {
                    Time.timeScale = show_motion_force;
                    show_motion_time -= Time.unscaledDeltaTime;
                }
                else
                {
                    Time.timeScale = 1;
                }
            }
            else
            {
                show_motion_delay -= Time.unscaledDeltaTime;
            }

        }

        if (beginBeatBack)
        {
            // targetVec3 is the unit direction from the NPC to the player. The NPC turns toward it
            // and the player toward its opposite, each keeping its own forward y. A factor of 8
            // times the unscaled delta, about 0.13 at 60 fps, closes that share of the remaining
            // turn each frame.
            var targetVec3 = Vector3.Normalize(entity.transform.position - entity.beatBackNpc.transform.position);
            var nowForward = new Vector3(targetVec3.x, entity.beatBackNpc.transform.forward.y, targetVec3.z);
            entity.beatBackNpc.transform.forward = Vector3.Lerp(entity.beatBackNpc.transform.forward, nowForward, Time.unscaledDeltaTime * 8f);

            nowForward.y = entity.transform.forward.y;
            entity.transform.forward = Vector3.Lerp(entity.transform.forward, -nowForward, Time.unscaledDeltaTime * 8f);
            // The NPC is drawn toward the point one unit from the player on the NPC's side, at the
            // NPC's own height.
            var target = entity.transform.position - targetVec3;
            target.y = entity.beatBackNpc.transform.position.y;
            entity.beatBackNpc.selfController.MoveTo(Vector3.Lerp(entity.beatBackNpc.transform.position, target, Time.unscaledDeltaTime * 5f));

        }
    }

    private void OnAttackOver()
    {
        Debug.LogWarning("反击结束！");
    }

    /// <summary>
    /// Spends one use per hit. When useCount is already at or below 0, an addition use is taken
    /// instead. useCount is held at 0 rather than going from 0 to -1. For example, useCount 0 with
    /// additionUseCount 2 gives 0 and 1, and useCount 3 becomes 2.
    /// </summary>
    private void OnAttack(ProtoAttackTime obj)
    {
        if(_entity.selfController.SelfData.useCount <= 0 && _entity.selfController.SelfData.additionUseCount > 0)
        {
            _entity.selfController.SelfData.additionUseCount--;
        }
        _entity.selfController.SelfData.useCount = _entity.selfController.SelfData.useCount == 0 ? 0 : _entity.selfController.SelfData.useCount - 1;
        // The damage is flagged isBeatBack and carries the player's data with it.
        _entity.beatBackNpc.selfController.LostHp(new LostHpInfo { lostHpValue = _entity.selfController.SelfData.CurrentWeapon.beatBackAttackValue , playerData = _entity.selfController.SelfData , isBeatBack = true });
    }
}
