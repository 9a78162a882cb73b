/// <summary>
/// Npc移动状态类型
/// </summary>
public enum NpcAiType_Move
{
    /// <summary>
    /// Values count up from wander = 0, so none is 5. Adding a member before none shifts it.
    /// </summary>
    wander = 0,
    chase,
    patrol,
    reset,
    chaseattact,
    none
}
