/// <summary>
/// 活动状态实体类
/// </summary>
public class ActivityState
{
    /// <summary>
    /// Starts every field at zero, same as the C# field defaults.
    /// </summary>
    public ActivityState()
    {
        this.activityid = 0U;
        this.state = 0;
        this.lasttime = 0;
    }

    /// <summary>
    /// 活动ID
    /// </summary>
    public uint activityid;

    public byte state;

    public int lasttime;
}
