/// <summary>
/// Gate for entering Attack. While the beatback animation plays or the controller's beatBack flag
/// is set, Attack cannot re-enter from Attack. Otherwise entry is allowed from Idle, Attack, Weak,
/// Forward or the enum's zero value, which the compiler guarantees is none of those four. Every
/// other previous state is refused.
/// </summary>
public class PlayerFightCondition_Attack : GFSMCondition<PlayerAiController>
{
    /// <summary>
    /// 进入下一个状态
    /// </summary>
    /// <returns>The execute.</returns>
    /// <param name="entity">Entity.</param>
    /// <param name="lastState">Last state.</param>
    /// <param name="changeState">Change state.</param>
    /// <param name="args">Arguments.</param>
    public bool CanExecute(PlayerAiController entity, int lastState, int changeState, params object[] args)
    {
        if (entity.selfController.IsPlayAction(AnimationType.beatback) || entity.beatBack)
        {
            if (lastState == (int)PlayerFightState.PlayerFightState_Attack)
            {
                return false;
            }
        }
        switch (lastState)
        {
            case (int)PlayerFightState.PlayerFightState_Idle:
                return true;
            case (int)PlayerFightState.PlayerFightState_Attack:

                return true;
            case (int)PlayerFightState.PlayerFightState_Weak:

                return true;
            case (int)PlayerFightState.PlayerFightState_Forward:
                return true;
            case (int)default(PlayerFightState):

                return true;


            default:
                return false;
        }
    }
}
