using UnityEngine;

/// <summary>
/// 聊天类型
/// </summary>
public class ChatType {

    /// <summary>
    /// 系统频道
    /// </summary>
    public const int System = 1;
    /// <summary>
    /// 世界频道
    /// </summary>
    public const int World = 2;
    /// <summary>
    /// 私聊频道
    /// </summary>
    public const int Private = 3;
    /// <summary>
    /// 公会聊天
    /// </summary>
    public const int Union = 4;
}
