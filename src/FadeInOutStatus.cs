/// <summary>
/// 渐入渐出的状态
/// </summary>
public enum FadeInOutStatus
{
    In = 0,
    Out,
    InOut,
    /// <summary>
    /// Only In is explicit; later members count up, so OutAfterCollision equals five.
    /// </summary>
    In_OutAfterCollision,
    InAfterCollision,
    OutAfterCollision,
    InOutAfterCollision,
}
