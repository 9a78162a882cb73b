/// <summary>
/// Crouch can only start from Idle or Move, never in the middle of an action.
/// </summary>
public class PlayerFightCondition_Crouch : GFSMCondition<PlayerAiController>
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
        switch (lastState)
        {

            case (int)PlayerFightState.PlayerFightState_Idle:
                return true;
            case (int)PlayerFightState.PlayerFightState_Move:
                return true;


            default:
                return false;
        }
    }
}
