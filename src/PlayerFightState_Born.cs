/// <summary>
/// Plays the bron animation trigger on entry. Each frame it then checks for idle_fight or
/// idle_normal and requests Idle; if that request is refused, the check repeats on the next frame.
/// </summary>
public class PlayerFightState_Born : IGFSMState<PlayerAiController>
{
    public void Enter(PlayerAiController entity, params object[] args)
    {
        entity.selfController.PlayAnimationByTrigger(AnimationType.bron);
    }

    public void Exit(PlayerAiController entity, params object[] args)
    {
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
        if (entity.selfController.IsPlayAction(AnimationType.idle_fight) || entity.selfController.IsPlayAction(AnimationType.idle_normal))
        {
            entity.ChangeState(PlayerFightState.PlayerFightState_Idle);
        }
    }
}
