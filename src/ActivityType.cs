/*
 * Defines integer codes one through seven for activity kinds as plain int constants, not an enum.
 */
using UnityEngine;

/// <summary>
/// 活动类型
/// </summary>
public class ActivityType {
    /// <summary>
    /// Codes start at one rather than zero.
    /// </summary>
    public const int Daily = 1;
    public const int MonthCard = 2;
    public const int StoreDiscount = 3;
    public const int StoreActivity = 4;
    public const int LimitTime = 5;
    public const int Important = 6;
    public const int LimitTimeBuy = 7;
}
