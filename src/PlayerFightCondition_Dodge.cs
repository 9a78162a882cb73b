/// <summary>
/// Gate shared by the Back and Forward states. A dodge can start only from Idle, Move or Attack, so
/// it can begin in the middle of an attack. Any other previous state, such as Hurt or Die, refuses
/// it.
/// </summary>
public class PlayerFightCondition_Dodge : GFSMCondition<PlayerAiController>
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
            case (int)PlayerFightState.PlayerFightState_Attack:
                return true;

            default:
                return false;
        }
    }
}
