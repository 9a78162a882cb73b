/// <summary>
/// Gate for Move. While the hurt or hurt_catch animation plays, movement is refused whatever the
/// previous state. Otherwise it starts only from Idle, Weak or the enum's zero value, so a player
/// in Attack or Hurt cannot begin moving until back in Idle or Weak.
/// </summary>
public class PlayerFightCondition_Move : GFSMCondition<PlayerAiController>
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
        
        if (entity.selfController.IsPlayAction(AnimationType.hurt) || entity.selfController.IsPlayAction(AnimationType.hurt_catch))
        {
            return false;
        }

        switch (lastState)
        {
            
            case (int)PlayerFightState.PlayerFightState_Idle:
                return true;
            case (int)PlayerFightState.PlayerFightState_Weak:
               
                return true;
            case (int)default(PlayerFightState):
                return true;
            default:
                return false;
        }
    }
}
