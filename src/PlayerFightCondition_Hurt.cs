/// <summary>
/// Gate for Hurt. Only Flick, Die and Born refuse it, so every other state can be interrupted by a
/// hit. Hurt itself is included, so a second hit can re-enter Hurt.
/// </summary>
public class PlayerFightCondition_Hurt : GFSMCondition<PlayerAiController>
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
            case (int)PlayerFightState.PlayerFightState_Flick:
                return false;
            case (int)PlayerFightState.PlayerFightState_Die:
                return false;
            case (int)PlayerFightState.PlayerFightState_Born:
                return false;
            default:
                return true;
        }
    }
}
