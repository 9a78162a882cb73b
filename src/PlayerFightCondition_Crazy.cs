/// <summary>
/// Gate that looks only at the previous state. Entry is refused from Attack, Move, Hurt, Flick,
/// Die, PickPhone, PickPhoneOver, UseMedicine or Born. It is allowed from every other state,
/// including Idle and Weak. Because the switch defaults to true, any enum value without a case here
/// is accepted.
/// </summary>
public class PlayerFightCondition_Crazy : GFSMCondition<PlayerAiController>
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
            case (int)PlayerFightState.PlayerFightState_Attack:
                return false;
            case (int)PlayerFightState.PlayerFightState_Move:
                return false;
            case (int)PlayerFightState.PlayerFightState_Hurt:
                return false;
            case (int)PlayerFightState.PlayerFightState_Flick:
                return false;
            case (int)PlayerFightState.PlayerFightState_Die:
                return false;
            case (int)PlayerFightState.PlayerFightState_PickPhone:
                return false;
            case (int)PlayerFightState.PlayerFightState_PickPhoneOver:
                return false;
            case (int)PlayerFightState.PlayerFightState_UseMedicine:
                return false;
            case (int)PlayerFightState.PlayerFightState_Born:
                return false;


            default:
                return true;
        }
    }
}
