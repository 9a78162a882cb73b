/*
 * Plays the player's backward dodge. Enter raises the isFightState and back animator flags and
 * starts a coroutine. After 0.2 s, the coroutine checks each frame until an idle or weak animation
 * plays, then requests Idle. Exit stops that coroutine and lowers back again.
 */
using System.Collections;
using UnityEngine;

public class PlayerFightState_Back : IGFSMState<PlayerAiController>

{
    private PlayerAiController _entity;
    private Coroutine checkIdle;
    public void Enter(PlayerAiController entity, params object[] args)
    {
        _entity = entity;
        entity.selfController.PlayAnimationByBool("isFightState", true);
        entity.selfController.PlayAnimationByBool("back", true);
        // Stopping an earlier coroutine first keeps a single check running if the state is
        // re-entered.
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }
        checkIdle = _entity.StartCoroutine(CheckIdle(_entity));
    }
    private IEnumerator CheckIdle(PlayerAiController entity)
    {
        yield return new WaitForSeconds(.2f);
        while (true)
        {
            if (entity.selfController.IsPlayAction(AnimationType.idle_fight) ||
                entity.selfController.IsPlayAction(AnimationType.idle_normal) ||
                entity.selfController.IsPlayAction(AnimationType.weak))

            {

                entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
                break;
            }

            // yield return 0 waits one frame between checks.
            yield return 0;

        }
        checkIdle = null;
    }
    public void Exit(PlayerAiController entity, params object[] args)
    {
        if (checkIdle != null)
        {
            _entity.StopCoroutine(checkIdle);
        }
        checkIdle = null;
        entity.selfController.PlayAnimationByBool("back", false);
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
